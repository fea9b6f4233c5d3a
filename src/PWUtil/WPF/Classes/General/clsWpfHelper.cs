/*
 * Looks up images, stored as Viewbox resources in a XAML resource dictionary inside the PWUtil.WPF
 * assembly, by key. Also maps each project-node diagnosis state to the key of its image. The
 * dictionary is loaded on the first lookup and then kept in a static field that all callers share.
 */
using PWID.Enumerations;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PWUtil.WPF.Classes.General
{
    public static class clsWpfHelper
    {
        /// <summary>
        /// Stays null until the first GetImage call, which loads it through a pack URI; later calls
        /// reuse the same instance.
        /// </summary>
        private static ResourceDictionary m_ResourceDictionary;

        public static Viewbox GetImage(string name)
        {
            Viewbox item = null;

            if (m_ResourceDictionary == null)
            {
                m_ResourceDictionary = new ResourceDictionary();
                m_ResourceDictionary.Source = new Uri("pack://application:,,,/PWUtil.WPF;component/Dictionary/QuaneVelImages.xaml");
            }

            // Returns null when the key is missing or the resource is not a Viewbox.
            if (m_ResourceDictionary.Contains(name))
            {
                item = m_ResourceDictionary[name] as Viewbox;
            }

            return item;
        }
        public static String GetImageName(QuaneVelEnumProjectNodeDiagnosisState state)
        {
            string imagename = "";

            // Any state that is not listed here yields an empty string.
            switch (state)
            {
                case QuaneVelEnumProjectNodeDiagnosisState.Active:
                    imagename = "ImageDiagnosisStateActive";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.Passive:
                    imagename = "ImageDiagnosisStatePassive";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.Function:
                    imagename = "ImageDiagnosisStateFunction";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.OutOfSpecification:
                    imagename = "ImageDiagnosisStateOutOfSpecification";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.Failure:
                    imagename = "ImageDiagnosisStateFailure";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.MaintenanceRequired:
                    imagename = "ImageDiagnosisStateMaintenanceRequired";
                    break;
                case QuaneVelEnumProjectNodeDiagnosisState.NotSupported:
                    imagename = "ImageDiagnosisStateNotSupported";
                    break;
            }

            return imagename;
        }

        /// <summary>
        /// Combines both lookups and returns null when the resulting key does not name a Viewbox.
        /// </summary>
        public static Viewbox GetImage(QuaneVelEnumProjectNodeDiagnosisState state)
        {
            return GetImage(GetImageName(state));
        }

    }
}
