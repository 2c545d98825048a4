/*
 * Runs a wizard step with three photo slots. Each slot's path is read from stored settings: the
 * shower keys when the session title is the shower-with-step title, and the bath keys for any
 * other title. Tapping a slot sets Position, and Delete and DeleteImage act on that slot. Upload
 * fills the first empty slot through InsertPhoto, which copies the photo into the app data
 * directory. InsertPhoto and DeleteImage both write the slot's path back through SavePhotoLocally,
 * which keeps the settings and the slots in step. On web, refusals and confirmations are shown by
 * setting HasError and flags rather than with dialogs.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BathCheck.ViewModels.Wizard
{
    [AnalyticsViewName("Wizard_Photos")]
    public partial class PhotosViewModel : BaseViewModel
    {
        /// <summary>
        /// Init fills this with three slots for columns 0, 1 and 2, and the commands match slots by
        /// Column.
        /// </summary>
        [ObservableProperty]
        private ObservableCollection<ImageDisplay> images = new ObservableCollection<ImageDisplay>();

        /// <summary>
        /// Column of the selected slot. It starts at 0 to match slot 0 being selected in Init.
        /// </summary>
        [ObservableProperty]
        private int position = 0;

        [ObservableProperty]
        private string title;

        [ObservableProperty]
        private string heading;

        /// <summary>
        /// Set on web together with HasError when a delete confirmation is pending, so the view can
        /// tell it apart from an upload error.
        /// </summary>
        [ObservableProperty]
        private bool isDelete;

        [ObservableProperty]
        private bool hasUploadError;

        public override void Init(object initData)
        {
            base.Init(initData);

            // Only the shower-over-bath title gets the bath photo heading; every other title gets
            // the shower one.
            Heading = SessionService.CurrentTitle == AppText.ShowerOverBathTitle ? AppText.BathPhotoTitle : AppText.ShowerPhotosTitle;
            Title = SessionService.CurrentTitle;

            // Slot 0 starts selected so Delete acts on it before any tap. The GUID paths keep the
            // three slots distinct until real paths are loaded.
            Images.Add(new ImageDisplay { ImagePath = Guid.NewGuid().ToString(), Column = 0, IsSelected = true });
            Images.Add(new ImageDisplay { ImagePath = Guid.NewGuid().ToString(), Column = 1, });
            Images.Add(new ImageDisplay { ImagePath = Guid.NewGuid().ToString(), Column = 2, });

            foreach (var image in Images)
            {
                var column = image.Column;

                // This test must stay the same as the one in SavePhotoLocally, or photos would be
                // saved under one set of keys and loaded from the other.
                if (SessionService.CurrentTitle == AppText.ShowerWithStepTitle)
                {
                    switch (column)
                    {
                        case 0:
                            image.ImagePath = SettingsService.ShowerPhoto0;
                            break;
                        case 1:
                            image.ImagePath = SettingsService.ShowerPhoto1;
                            break;
                        case 2:
                            image.ImagePath = SettingsService.ShowerPhoto2;
                            break;
                    }
                }
                else
                {
                    switch (column)
                    {
                        case 0:
                            image.ImagePath = SettingsService.BathPhoto0;
                            break;
                        case 1:
                            image.ImagePath = SettingsService.BathPhoto1;
                            break;
                        case 2:
                            image.ImagePath = SettingsService.BathPhoto2;
                            break;
                    }
                }

                // A null or empty setting leaves the slot empty, and InsertPhoto and Upload's
                // all-full check both rely on this flag.
                image.HasPhoto = !image.ImagePath.IsNullOrEmpty();
            }
        }

        [RelayCommand]
        public async Task Next()
        {
            await NavigationService.NavigateToPageAsync("wizard/results");
        }

        public override async Task Back()
        {
            // Drops the last instruction from the current flow's list before leaving. Count - 1 is
            // the index removed, so the list must hold at least one entry.
            if (SessionService.CurrentTitle == AppText.ShowerOverBathTitle)
            {
                var list = SessionService.BathInstructions;
                list.RemoveAt(SessionService.BathInstructions.Count - 1);
                // The shortened list is assigned back so that the session property's setter runs.
                SessionService.BathInstructions = list;
            }
            else
            {
                var list = SessionService.ShowerInstructions;
                list.RemoveAt(SessionService.ShowerInstructions.Count - 1);
                SessionService.ShowerInstructions = list;
            }

            await NavigationService.PopPageAsync();
        }

        /// <summary>
        /// Does the same trimming as Back, but then navigates by route to the flow's earlier page
        /// instead of popping.
        /// </summary>
        public async Task WebBack()
        {
            if (SessionService.CurrentTitle == AppText.ShowerOverBathTitle)
            {
                var list = SessionService.BathInstructions;
                list.RemoveAt(SessionService.BathInstructions.Count - 1);
                SessionService.BathInstructions = list;

                await NavigationService.NavigateToPageAsync("wizard/bath-toilet");
            }
            else
            {
                var list = SessionService.ShowerInstructions;
                list.RemoveAt(SessionService.ShowerInstructions.Count - 1);
                SessionService.ShowerInstructions = list;

                await NavigationService.NavigateToPageAsync("wizard/shower-toilet");
            }
        }

        [RelayCommand]
        public void PhotoTapped(ImageDisplay arg)
        {
            try
            {
                // Clears every selection first so that only the tapped slot ends up selected.
                Images.ForEach(x => x.IsSelected = false);

                // The slot is matched by column, as two slots can hold the same path; if none
                // matches, the null access throws and is only logged.
                var image = Images.FirstOrDefault(x => x.Column == arg.Column);
                image.IsSelected = true;
                Position = image.Column;
            }
            catch (Exception e)
            {
                BathCheckLogging.Log(e);
            }
        }

        [RelayCommand]
        public async Task Upload()
        {
            try
            {
                // With all three slots filled there is no room for another photo. Web sets error
                // flags for the view; other platforms show a dialog. Both then return.
                if (Images.All(x => x.HasPhoto))
                {
                    if (EssentialService.DevicePlatform == SharedPlatform.Web)
                    {
                        HasError = true;
                        HasUploadError = true;
                        ErrorMessage = AppText.UploadErrorBody;
                        return;
                    }
                    else
                    {
                        await EssentialService.DisplayAlert(AppText.UploadError, AppText.UploadErrorBody, AppText.Ok);
                        return;
                    }
                }

                // A cancel, or any other result that is neither option text, falls through both
                // branches and does nothing.
                var result = await EssentialService.DisplayActionSheet(AppText.Upload, AppText.Cancel, null, AppText.TakePhoto, AppText.ChoosePhoto);

                if (result == AppText.TakePhoto)
                {
                    var cameraAvailable = await EssentialService.RequestCameraPermission();

                    if (cameraAvailable)
                    {
                        var photo = await EssentialService.CapturePhotoAsync();
                        // The capture result goes on unchecked; InsertPhoto handles a null photo.
                        await InsertPhoto(photo);
                    }
                    else
                    {
                        await EssentialService.DisplayAlert(AppText.Error, "Please go to device settings and allow camera permission.", AppText.Ok);
                    }
                }
                else if (result == AppText.ChoosePhoto)
                {
                    var galleryAvailable = await EssentialService.RequestGalleryPermission();

                    if (galleryAvailable)
                    {
                        var photo = await EssentialService.PickPhotoAsync();
                        await InsertPhoto(photo);
                    }
                    else
                    {
                        await EssentialService.DisplayAlert(AppText.Error, "Please go to device settings and allow gallery / camera roll permission.", AppText.Ok);
                    }
                }
            }
            catch (Exception e)
            {
                BathCheckLogging.Log(e);
            }
        }
        
        [RelayCommand]
        public async Task Delete()
        {
            // Acts on the slot at Position. An empty slot does nothing.
            var image = Images.FirstOrDefault(x => x.Column == Position);

            if (image.HasPhoto)
            {
                // On web this only raises the confirmation through flags. DeleteImage is public so
                // the confirmation can run it later.
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    HasError = true;
                    IsDelete = true;
                    ErrorMessage = AppText.DeleteConfirmationBody;
                }
                else
                {
                    var result = await EssentialService.DisplayAlert(AppText.DeleteConfirmationTitle, AppText.DeleteConfirmationBody, AppText.Delete, AppText.Cancel);

                    if (result)
                        DeleteImage();
                }
            }
        }

        public void DeleteImage()
        {
            var image = Images.FirstOrDefault(x => x.Column == Position);
            // Clearing the path and flag makes the slot available to InsertPhoto again. The empty
            // path also clears the stored setting, so the next Init shows the slot empty.
            image.ImagePath = "";
            image.HasPhoto = false;
            var index = image.Column;
            var path = "";
            SavePhotoLocally(index, path);
        }
        
        private async Task InsertPhoto(Photo photo)
        {
            // Picks the first empty slot in column order. For example, with columns 0 and 2 filled
            // and 1 empty, the photo goes to column 1. Upload's all-full check means one exists
            // when reached from Upload.
            var image = Images.FirstOrDefault(x => !x.HasPhoto);
            var index = image.Column;
            var path = "";

            // A null photo leaves the slot and its setting unchanged.
            if (photo == null)
            {
                path = "";
                return;
            }

            // The file is named after the photo, so a photo with the same name overwrites the
            // earlier copy.
            var newFile = Path.Combine(EssentialService.DataDirectory, photo.Name);

            // Both the photo's stream and the new file are disposed after the copy.
            using (var stream = photo.Data)
            using (var newStream = File.Create(newFile))
                await stream.CopyToAsync(newStream);

            path = newFile;

            image.ImagePath = path;
            image.HasPhoto = true;

            SavePhotoLocally(index, path);
        }

        /// <summary>
        /// Maps column 0, 1 or 2 to one of three keys in the current flow. Any other index writes
        /// nothing.
        /// </summary>
        public void SavePhotoLocally(int index, string path)
        {
            if (SessionService.CurrentTitle == AppText.ShowerWithStepTitle)
            {
                if (index == 0)
                    SettingsService.ShowerPhoto0 = path;

                if (index == 1)
                    SettingsService.ShowerPhoto1 = path;

                if (index == 2)
                    SettingsService.ShowerPhoto2 = path;
            }
            else
            {
                if (index == 0)
                    SettingsService.BathPhoto0 = path;

                if (index == 1)
                    SettingsService.BathPhoto1 = path;

                if (index == 2)
                    SettingsService.BathPhoto2 = path;
            }
        }
    }
}
