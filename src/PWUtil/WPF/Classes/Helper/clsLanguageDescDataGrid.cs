/*
 * Translates DataGrid column headers, using one language key per column made from the grid name
 * plus the column index.
 */
namespace PWUtil.WPF.Classes.Helper {
  using PWUtil.Language.Classes;
  using System.Collections.Generic;
  using System.Windows.Controls;

  public class clsLanguageDescDataGrid : clsLanguageDesc {

    /// <summary>
    /// Holds the header defaults in column order. The field is initialized at its declaration, so
    /// it already exists when the base constructor calls Initialize.
    /// </summary>
    private List<string> m_DefaultText = new List<string>();

    public clsLanguageDescDataGrid(DataGrid item)
      : base(item) {
    }

    protected override void Initialize() {
      var item = (DataGrid)Item;
      Name = item.Name;
      foreach (var column in item.Columns) {
        if (column.Header != null) {
          m_DefaultText.Add(column.Header.ToString());
        }
        else {
          // A null header is stored as "" so the list indices stay aligned with Columns.
          m_DefaultText.Add("");
        }
      }
    }

    public override void SetText(string name, Language language) {
      var item = (DataGrid)Item;
      var columncounter = 0;
      foreach (var column in item.Columns) {
        // For a grid named "gridUsers", column 2 is looked up as "gridUsers2", with its captured
        // header as the default.
        column.Header = language.GetString(name, Name + columncounter.ToString(), m_DefaultText[columncounter]);
        columncounter ++;
      }
    }
  }

}
