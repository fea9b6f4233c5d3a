/*
 * Holds application-wide UI state: a shared Language object that is created lazily, and a switch
 * between light and dark colours. SetRepresentationMode finds the merged dictionary loaded from
 * QuaneVelDictionary.xaml. For each base name it copies the "Light_" or "Dark_" prefixed Color
 * into the unprefixed Color key and replaces the matching SolidColorBrush. The entries are
 * replaced rather than edited in place, so only elements that look the keys up dynamically see the
 * new theme.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using PWUtil.Language.Classes;
using PWUtil5;

namespace PWUtil.WPF
{
    public static class Statics
    {
        #region Fields

        private static PWUtil.Language.Classes.Language m_Language = null;

        #endregion

        #region Methods

        private static void SetResource(ResourceDictionary dict, string representation, string name)
        {
            // Example: with representation "Dark" and name "PWText", the value of
            // "Dark_PWTextColor" is stored under "PWTextColor", and "PWTextBrush" is then rebuilt
            // from it.
            dict[name + "Color"] = dict[representation + "_" + name + "Color"];
            // Only SolidColorBrush entries are rebuilt; a brush of any other type under that key
            // is left unchanged.
            if (dict[name + "Brush"] is SolidColorBrush)
            {
                SolidColorBrush brush = dict[name + "Brush"] as SolidColorBrush;

                // A new brush is built instead of changing the Color of the existing one, which
                // may be frozen. The old brush's Opacity is carried over so that transparency is
                // kept.
                SolidColorBrush newbrush = new SolidColorBrush((Color)dict[name + "Color"]);
                newbrush.Opacity = brush.Opacity;

                dict[name + "Brush"] = newbrush;
            }
        }

        public static void SetRepresentationMode(enumRepresentation representationmode)
        {
            ResourceDictionary dictMain = null;
            foreach (ResourceDictionary dict in Application.Current.Resources.MergedDictionaries)
            {
                // The source is matched only by its ending, using a backslash separator. If
                // several merged dictionaries match, the last one in the list is used.
                if (dict.Source != null && dict.Source.OriginalString.EndsWith("Dictionary\\QuaneVelDictionary.xaml"))
                {
                    dictMain = dict;
                }
            }

            if (dictMain != null)
            {
                // Any mode other than Light selects the "Dark" prefix.
                string representation = (representationmode == enumRepresentation.Light) ? "Light" : "Dark";

                SetResource(dictMain, representation, "PWHighlightWarning");
                SetResource(dictMain, representation, "PWHighlightSuccess");
                
                SetResource(dictMain, representation, "PWWindowBackground");
                SetResource(dictMain, representation, "PWText");
                SetResource(dictMain, representation, "PWTreeLevel1");
                SetResource(dictMain, representation, "PWTreeLevel2");
                SetResource(dictMain, representation, "PWTreeLevel3");
                SetResource(dictMain, representation, "PWTreeLevel4");
                
                SetResource(dictMain, representation, "PWTextHighlight");
                
                SetResource(dictMain, representation, "PWProjectBackground");
                SetResource(dictMain, representation, "PWBackground");
                SetResource(dictMain, representation, "PWMultiWindowInfoBackground");
                SetResource(dictMain, representation, "PWMainBackground");
                SetResource(dictMain, representation, "PWDTMBackground");
                SetResource(dictMain, representation, "PWOffline");
                
                SetResource(dictMain, representation, "PWLogoItem1");
                SetResource(dictMain, representation, "PWLogoItem2");

                SetResource(dictMain, representation, "PWMenuItemSeparator");
                

                SetResource(dictMain, representation, "PWWindowListCircle");
                SetResource(dictMain, representation, "PWErrorListCircle");
                
                SetResource(dictMain, representation, "PWMessageBoxButtonBack");
                SetResource(dictMain, representation, "PWMessageBoxButtonText");

                SetResource(dictMain, representation, "PWTextBoxBack");
                SetResource(dictMain, representation, "PWTextBoxText");
                
                SetResource(dictMain, representation, "PWRowForegroundHighlight");
                SetResource(dictMain, representation, "PWRowBackgroundHighlight");

                SetResource(dictMain, representation, "PWProgressBar");
            }
        }

        #endregion

        #region Properties

        public static PWUtil.Language.Classes.Language Language
        {
            get
            {
                // On the first read a default Language is created from the application path and
                // fixed arguments. Every later read returns that same instance.
                if (m_Language == null)
                {
                    m_Language = new PWUtil.Language.Classes.Language(GlobalConsts.GetApplicationPath(), "PWWPFLNG", "ENG", "English", 1033);
                }

                return m_Language;
            }
            set
            {
                // Assigning null makes the next read build the default again.
                m_Language = value;
            }
        }

        #endregion
    }
}
