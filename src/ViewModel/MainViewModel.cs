/*
 * Drives the main window's three-level selection: a device list, the categories of the selected
 * device, and an entry area that shows either the IPS view model or the standard one. Selecting a
 * device records it in the application service, rebuilds the category list and selects a category.
 * That in turn records the choice per device and swaps the entry area, so one assignment cascades
 * through all three levels. Last selections stored in the application service are restored at
 * start and each time a device is chosen, falling back to the first item.
 */
using QualeNia.DisplayObject;
using QualeNia.Model;
using QualeNia.Model.SettingManagement;
using QualeNia.ViewControl;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace QualeNia.ViewModel
{
    public class MainViewModel : ViewModelBase
    {
        private ApplicationService appSvc = ApplicationService.GetInstance();

        private ViewModelBase entryAreaCurrentViewModel;
        private QualeNia.DisplayObject.DeviceDispObj selectedDevice;
        private QualeNia.DisplayObject.CategoryDispObj selectedCategory;
        private RelayCommand clickInfoCommand;

        public string WindowTitle
        {
            get { return appSvc.LangResource["DlgTitle"]; }
        }

        public string ExitButtonName
        {
            get { return appSvc.LangResource["ExitButton"]; }
        }

        /// <summary>
        /// Both entry area view models are created once and reused; EntryAreaCurrentViewModel only
        /// switches which one is shown.
        /// </summary>
        public StandardEntryAreaViewModel StandardEntryAreaViewModel { get; private set; }

        public IPSEntryAreaViewModel IPSEntryAreaViewModel { get; private set; }

        public ViewModelBase EntryAreaCurrentViewModel
        {
            get
            {
                return entryAreaCurrentViewModel;
            }
            set
            {
                if (entryAreaCurrentViewModel != value)
                {
                    entryAreaCurrentViewModel = value;
                    RaisePropertyChanged(() => EntryAreaCurrentViewModel);
                }
            }
        }

        public QualeNia.DisplayObject.DeviceDispObj SelectedDevice
        {
            get
            {
                return selectedDevice;
            }
            set
            {
                if (selectedDevice != value)
                {
                    selectedDevice = value;
                    RaisePropertyChanged(() => SelectedDevice);
                    // Must come before the category rebuild, because
                    // UpdateCategoryDispObjCollection finds the remembered category through
                    // appSvc.SelectionTargetDevice.
                    appSvc.SelectionTargetDevice = SelectedDevice.Device.ID;
                    UpdateCategoryDispObjCollection(SelectedDevice.Device);
                }
            }
        }

        public QualeNia.DisplayObject.CategoryDispObj SelectedCategory
        {
            get
            {
                return selectedCategory;
            }
            set
            {
                if (selectedCategory != value)
                {
                    selectedCategory = value;
                    RaisePropertyChanged(() => SelectedCategory);
                    // A null selection is stored and announced, but it records nothing and leaves
                    // the entry area as it was.
                    if (selectedCategory != null)
                    {
                        // Remembers the category per device ID, so switching back to a device
                        // reselects the category last used on it.
                        appSvc.SelectionTargetCategories[SelectedDevice.Device.ID] = SelectedCategory.Category.ID;
                        UpdateEntryAreaCurrentViewModel(SelectedCategory.Category);
                    }
                }
            }
        }

        public ObservableCollection<DeviceDispObj> DeviceDispObjCollection { get; private set; }

        public ObservableCollection<CategoryDispObj> CategoryDispObjCollection { get; private set; }

        public RelayCommand ClickInfoCommand
        {
            get
            {
                return clickInfoCommand ?? (clickInfoCommand = new RelayCommand(() =>
                {
                    // A new service is created per click; Show blocks until the modal dialog is
                    // closed.
                    var infoDialog = new InformationDialogService();
                    infoDialog.Show();
                }));
            }
        }

        public MainViewModel()
            : base()
        {
            // Creates the collections the lookup below reads. The device ID match is
            // case-insensitive, and an empty DeviceList makes the fallback index throw.
            InitObject();

            // LastSelectionのDevice検索
            var deviceDispObj = DeviceDispObjCollection
                .Where(e =>
                {
                    return e.Device.ID.Equals(appSvc.SelectionTargetDevice, StringComparison.OrdinalIgnoreCase);
                })
                .FirstOrDefault();

            // LastSelectionのDeviceがDeviceListになかったら = DeviceListの先頭をセット
            SelectedDevice = deviceDispObj ?? DeviceDispObjCollection[0];
        }

        private void InitObject()
        {
            StandardEntryAreaViewModel = new StandardEntryAreaViewModel();
            IPSEntryAreaViewModel = new IPSEntryAreaViewModel();
            DeviceDispObjCollection = new ObservableCollection<DeviceDispObj>();
            CategoryDispObjCollection = new ObservableCollection<CategoryDispObj>();

            // Device order follows appSvc.DeviceList.
            foreach (var item in appSvc.DeviceList)
            {
                DeviceDispObjCollection.Add(new DeviceDispObj(item));
            }
        }

        private void UpdateCategoryDispObjCollection(Device device)
        {
            // Clearing first and then assigning SelectedCategory below triggers the entry area
            // update for the new device. A device with no categories makes the fallback index
            // throw.
            CategoryDispObjCollection.Clear();
            // Categories are listed by ascending Index, whatever their order in the device.
            foreach (var item in device.Categories.OrderBy(e => e.Index))
            {
                CategoryDispObjCollection.Add(new CategoryDispObj(item));
            }

            // LastSelectionのCategory検索
            var categoryDispObj = appSvc.SelectionTargetCategories.ContainsKey(appSvc.SelectionTargetDevice)
                ? CategoryDispObjCollection
                    .Where(e =>
                    {
                        // Compares against the category remembered for the device just recorded by
                        // SelectedDevice. When nothing is stored for that device, the lookup is
                        // skipped and the first category is chosen.
                        return e.Category.ID.Equals(appSvc.SelectionTargetCategories[appSvc.SelectionTargetDevice], StringComparison.OrdinalIgnoreCase);
                    })
                    .FirstOrDefault()
                : null;

            // LastSelectionのCategoryがCategoryListになかったら = CategoryListの先頭をセット
            SelectedCategory = categoryDispObj ?? CategoryDispObjCollection[0];
        }

        private void UpdateEntryAreaCurrentViewModel(Category category)
        {
            // The IPS match ignores case. The IPS area takes the category's first entry whose ID
            // is the IPS link ID, or null if there is none.
            if (category.ID.Equals(CategoryID.IPS, StringComparison.OrdinalIgnoreCase))
            {
                EntryAreaCurrentViewModel = IPSEntryAreaViewModel;
                IPSEntryAreaViewModel.Entry = category.Entries
                    .Where(e => e.ID.Equals(EntryID.IPSLINK, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();
            }
            else
            {
                EntryAreaCurrentViewModel = StandardEntryAreaViewModel;
                // SelectedCategory is already the category passed in, because this runs from its
                // setter after the field is assigned.
                StandardEntryAreaViewModel.UpdateEntryDispObjCollection(SelectedCategory.Category);
            }
        }

        /// <summary>
        /// ExecuteButton の起動情報
        /// </summary>
        public class ExecuteInfo
        {
            public string ExecutePath { get; set; }
            public string ExecuteCmd { get; set; }
            public string ExecuteKeyName { get; set; }
            public string ModelIFKey { get; set; }
        }
    }
}
