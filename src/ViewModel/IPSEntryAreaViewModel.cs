/*
 * Backs the entry area shown for the IPS category. It holds a single entry, exposes that entry's
 * localized button caption and description looked up by its ID, and runs the entry when the button
 * is clicked. Setting Entry raises change notifications for both text properties, which are
 * recomputed on each read.
 */
using System.Text;
using System.Windows;
using QualeNia.Model;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace QualeNia.ViewModel
{
    public class IPSEntryAreaViewModel : ViewModelBase
    {
        private ApplicationService appSvc = ApplicationService.GetInstance();
        /// <summary>
        /// Captured once in the constructor from the application service. The lookups below return
        /// null instead of throwing when a key is absent.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> langResource;
        private Model.SettingManagement.Entry.IEntry entry;
        private RelayCommand clickIPSLinkButtonCommand;

        public string IPSLinkButtonName
        {
            get
            {
                var id = Entry.ID;
                return langResource.ContainsKey(id) ? langResource[id] : null;
            }
        }

        public string IPSLinkDescription
        {
            get
            {
                // The description key is the entry ID with the shared description suffix appended.
                var id = Entry.ID + LangResourceService.DescriptionSuffix;
                return langResource.ContainsKey(id) ? langResource[id] : null;
            }
        }

        public Model.SettingManagement.Entry.IEntry Entry
        {
            get
            {
                return entry;
            }
            set
            {
                if (entry != value)
                {
                    entry = value;
                    RaisePropertyChanged(() => IPSLinkButtonName);
                    RaisePropertyChanged(() => IPSLinkDescription);
                }
            }
        }
        public RelayCommand ClickIPSLinkButtonCommand
        {
            get
            {
                return clickIPSLinkButtonCommand ?? (clickIPSLinkButtonCommand = new RelayCommand(() =>
                   {
                       // On failure the generic cannot-run message is shown, followed by the
                       // exception text when there is one; with no exception only the first line
                       // appears.
                       var runResult = Entry.Run();
                       if (!runResult.Succeed)
                       {
                           var sb = new StringBuilder();
                           sb.AppendLine(ErrorMessageService.Get(ErrorMessageService.ErrorType.CantRunTool));
                           sb.Append(runResult.Ex?.Message);
                           MessageBox.Show(sb.ToString());
                       }
                       // Logged after every click, whether or not the run succeeded, against the
                       // currently selected device.
                       appSvc.Logging(Entry.ID, appSvc.SelectionTargetDevice);
                   }));
            }
        }

        public IPSEntryAreaViewModel()
            : base()
        {
            this.langResource = appSvc.LangResource;
        }
    }
}
