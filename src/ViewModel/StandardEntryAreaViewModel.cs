/*
 * Backs the entry area used for every category except IPS. It lists the entries of the category
 * passed to UpdateEntryDispObjCollection, shows an entry's description while the pointer is over
 * its button, and runs an entry on click. Mobile link entries are not run; they open the QR dialog
 * with the entry's arguments instead. Every click is logged against the selected device once
 * handling finishes.
 */
using QualeNia.DisplayObject;
using QualeNia.Model;
using QualeNia.Model.SettingManagement;
using QualeNia.ViewControl;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;

namespace QualeNia.ViewModel
{
    public class StandardEntryAreaViewModel : ViewModelBase
    {
        private ApplicationService appSvc = ApplicationService.GetInstance();
        private string entryDescription;
        private RelayCommand<EntryDispObj> entryButtonMouseEnterCommand;
        private RelayCommand entryButtonMouseLeaveCommand;
        private RelayCommand<Model.SettingManagement.Entry.IEntry> clickEntryCommand;

        public string EntryDescription
        {
            get
            {
                return entryDescription;
            }
            set
            {
                // Change notification is raised only when the text actually differs.
                if (entryDescription != value)
                {
                    entryDescription = value;
                    RaisePropertyChanged(() => EntryDescription);
                }
            }
        }

        public ObservableCollection<EntryDispObj> EntryDispObjCollection { get; private set; }

        public RelayCommand<EntryDispObj> EntryButtonMouseEnterCommand
        {
            get
            {
                return entryButtonMouseEnterCommand ?? (entryButtonMouseEnterCommand = new RelayCommand<EntryDispObj>(e =>
                                   {
                                       // Mouse enter copies the hovered entry's description; mouse
                                       // leave below clears it to null.
                                       EntryDescription = e.Description;
                                   }));
            }
        }
        public RelayCommand EntryButtonMouseLeaveCommand
        {
            get
            {
                return entryButtonMouseLeaveCommand ?? (entryButtonMouseLeaveCommand = new RelayCommand(() =>
                {
                    EntryDescription = null;
                }));
            }
        }

        public RelayCommand<Model.SettingManagement.Entry.IEntry> ClickEntryCommand
        {
            get
            {
                return clickEntryCommand ?? (clickEntryCommand = new RelayCommand<Model.SettingManagement.Entry.IEntry>(e =>
                   {
                       // Because the dialog is modal, the log call below waits until it is closed.
                       if (e is Model.SettingManagement.Entry.MobileLink)
                       {
                           var dialog = new MobileLinkDialogService();
                           dialog.Show(e.Arguments);
                       }
                       else
                       {
                           // A failed run shows the generic cannot-run message plus the exception
                           // text when there is one.
                           var runResult = e.Run();
                           if (!runResult.Succeed)
                           {
                               var sb = new StringBuilder();
                               sb.AppendLine(ErrorMessageService.Get(ErrorMessageService.ErrorType.CantRunTool));
                               sb.Append(runResult.Ex?.Message);
                               MessageBox.Show(sb.ToString());
                           }
                       }
                       appSvc.Logging(e.ID, appSvc.SelectionTargetDevice);
                   }));
            }
        }

        public StandardEntryAreaViewModel()
            : base()
        {
            InitObject();
        }

        public void UpdateEntryDispObjCollection(Category category)
        {
            // Rebuilt from scratch each time, in the category's own entry order.
            EntryDispObjCollection.Clear();
            foreach (var item in category.Entries)
            {
                // An entry with ID RemoteSetup, matched case-insensitively, is listed only if a
                // file exists at its Path at the moment the category is selected. All other
                // entries are always listed.
                if (item.ID.Equals("RemoteSetup", StringComparison.OrdinalIgnoreCase))
                {
                    if (!File.Exists(item.Path))
                    {
                        continue;
                    }
                }
                EntryDispObjCollection.Add(new EntryDispObj(item));
            }
        }

        private void InitObject()
        {
            // The collection is created once and afterwards only cleared and refilled, so bindings
            // to it stay attached to the same instance.
            EntryDispObjCollection = new ObservableCollection<EntryDispObj>();
        }
    }
}
