/*
 * Checks how clsLogListItem builds and shows log rows. Three nested descriptor classes each extend
 * the one before and supply fixed values, so Source can be checked for each kind of source: a
 * project node gives its Caption, an information object gives its Name, a bare descriptor gives
 * its class name, and null gives null. The second test covers Level, which reads 0 until IsSorted
 * is set to false. It also covers IsProgressVisible, which follows Progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using PWID.Classes;
using PWID.Enumerations;
using PWID.EventArgs;
using PWID.Interfaces;
using PWUtil.WPF.Classes.ViewModel;
using Xunit;

namespace PWUtil.WPF.Tests
{
    public class LogListItemTests
    {
        /// <summary>
        /// Stand for the host's error sources.
        /// </summary>
        private class clsDescriptor : IQuaneVelDescriptor
        {
            public string Id => "{1}";
            public QuaneVelEnumObjectTyp ObjectTyp => QuaneVelEnumObjectTyp.WindowWPF;
            public string Version => "1.0";
        }

        private class clsInfomation : clsDescriptor, IQuaneVelInfomation
        {
            public string Company => "Company";
            public Icon CompanyIcon => null;
            public string Description => "Description";
            public Icon Icon => null;
            public string Name => "Window name";
        }

        private class clsProjectNode : clsInfomation, IQuaneVelProjectNode
        {
            public string Caption => "Node caption";
            public string Tagname => "Tag";
            public string Address => "1";
            public string DeviceName => "Device";
            public IList<IQuaneVelProjectNode> Parents => new List<IQuaneVelProjectNode>();
            public QuaneVelEnumNodeOnlineState OnlineState => QuaneVelEnumNodeOnlineState.Offline;
            public IQuaneVelCatalogueObject CatalogueObject => null;
            public event EventHandler<QuaneVelEventBaseArgs> TagnameEvent { add { } remove { } }
            public event EventHandler<QuaneVelEventBaseArgs> AddressEvent { add { } remove { } }
            public event EventHandler<QuaneVelEventBaseArgs> OnlineStateEvent { add { } remove { } }
        }

        /// <summary>
        /// Builds a row with an empty description and the current time, so the only thing the check
        /// depends on is the Source taken from the given object.
        /// </summary>
        private static string GetSource(IQuaneVelDescriptor source)
        {
            return new clsLogListItem(new QuaneVelErrorDescriptor(source, "", DateTime.Now)).Source;
        }

        [Fact]
        public void LogRowTakesItsSourceLabelByTheSourcesKind()
        {
            DateTime timestamp = new DateTime(2026, 12, 13, 10, 30, 0);
            clsLogListItem item = new clsLogListItem(new QuaneVelErrorDescriptor(new clsProjectNode(), "Device failed", timestamp));
            Assert.Equal("Node caption", item.Source);
            Assert.Equal("Device failed", item.Description);
            Assert.Equal(timestamp, item.TimeStamp);

            Assert.Equal("Window name", GetSource(new clsInfomation()));
            // A source that has neither a caption nor a name falls back to its simple type name,
            // here the nested class's name.
            Assert.Equal("clsDescriptor", GetSource(new clsDescriptor()));
            Assert.Null(GetSource(null));
        }

        [Fact]
        public void GridRowLevelReadsZeroWhileSortedAndProgressShowsWhenPositive()
        {
            clsLogListItem item = new clsLogListItem("Source", "Description", DateTime.Now);
            List<string> changed = new List<string>();
            item.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // The stored level is hidden while the row is sorted. Clearing IsSorted exposes the 3
            // and raises a Level change notification.
            item.Level = 3;
            Assert.Equal(0, item.Level);

            item.IsSorted = false;
            Assert.Equal(3, item.Level);
            Assert.Contains("Level", changed);

            Assert.False(item.IsProgressVisible);
            // A progress of 0.5 shows the bar, and setting it back to exactly 0 hides it again.
            item.Progress = 0.5f;
            Assert.True(item.IsProgressVisible);
            item.Progress = 0f;
            Assert.False(item.IsProgressVisible);
        }
    }
}
