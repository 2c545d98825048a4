/*
 * Drives the last step of a measuring wizard, where the chosen products, confirmed measurements
 * and contact details are shown and then emailed, saved to history or printed. Init must run
 * first: it builds the API client, reads the product list from a JSON string, loads stored contact
 * details and builds the further-instructions HTML that GenerateHtml later appends. The email,
 * save and print popups share IsPopupShowing, and three flags pick which popup is open. SendEmail
 * uploads the photos, sends the HTML email, starts a background automated copy and, off the web,
 * saves history through SaveFromPopup(true). CreateEmail and GenerateHtml read the observable
 * fields, the session measurements and the stored photos to build the message body and its
 * attachments.
 */
using BathCheck.Models;
using BathCheck.Resources;
using BathCheck.Services;
using BathCheck.Utilities;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SolvaNex.Toolkit.Core.Attributes;
using SolvaNex.Toolkit.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using SolvaNex.Toolkit.Core.Utilities;
using Newtonsoft.Json;
using Refit;

namespace BathCheck.ViewModels.Wizard;

[AnalyticsViewName("Wizard_Review")]
public partial class ReviewViewModel : BaseViewModel
{
    /// <summary>
    /// Refit client created in Init. It is null until Init has run, and SendEmail and
    /// SendAutomatedEmail both call through it.
    /// </summary>
    private IBathCheckApi _bathCheckApi;
    /// <summary>
    /// HTML list built once in Init, either from the shower instructions or from the filtered bath
    /// instructions. GenerateHtml appends it as it is, because it is already markup.
    /// </summary>
    private string _furtherInstructions;
    /// <summary>
    /// Code of the first product in the incoming JSON order, taken before Items is sorted.
    /// ProductTap navigates with it, and Init uses it to choose between shower and bath
    /// instructions.
    /// </summary>
    private string _code;

    /// <summary>
    /// Required products come first. Minus can remove entries, and Back passes only the
    /// non-required ones to the previous page.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<Product> items;

    [ObservableProperty]
    private string title;

    [ObservableProperty]
    private bool hideBackButton;

    [ObservableProperty]
    private bool isPopupShowing;

    /// <summary>
    /// The name counts toward both email and save validity, so a change must refresh both pairs of
    /// computed properties.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    private string fullName;

    /// <summary>
    /// Only the "Supplier" case of IsEmailValidValidation reads this field, so it refreshes email
    /// validity but not save validity.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    private string companyName;

    /// <summary>
    /// Besides both validity pairs, this field also feeds IsValidFromAddress.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsValidFromAddress))]
    private string emailAddress;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    private string country;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    private string state;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    private string postCode;

    /// <summary>
    /// The exact text picks which set of fields IsEmailValidValidation demands. It is set from
    /// UserTypeIndex or loaded from stored settings.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    private string userType;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsEmailValid))]
    [NotifyPropertyChangedFor(nameof(EmailButtonOpacity))]
    private string therapistName;

    [ObservableProperty]
    private string therapistEmail;

    [ObservableProperty]
    private string preferredEquipmentSupplier;

    [ObservableProperty]
    private string phoneNumber;

    [ObservableProperty]
    private string therapistReference;

    /// <summary>
    /// Save validity needs a client reference, and SaveFromPopup passes it to AddHistory along with
    /// the items.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsSaveValid))]
    [NotifyPropertyChangedFor(nameof(SaveButtonOpacity))]
    private string clientReference;

    /// <summary>
    /// A single address or a comma-separated list. When it is blank, SendEmail uses EmailAddress
    /// instead, and it is cleared after every send attempt, whether it succeeds or fails.
    /// </summary>
    [ObservableProperty]
    private string sendResultsTo;

    [ObservableProperty]
    private string comments;

    [ObservableProperty]
    private bool isBusy;

    [ObservableProperty]
    private bool isEmailPopup;

    [ObservableProperty]
    private bool isSuccess;

    /// <summary>
    /// Starts true so that no recipient error shows before the first send. SendEmail sets it back
    /// to true at the start of each attempt.
    /// </summary>
    [ObservableProperty]
    private bool isValidToAddress = true;

    [ObservableProperty]
    private bool fromSavePage;

    /// <summary>
    /// SelectedPositionChanged clears all three user-type flags before setting one, so at most one
    /// is true. CreateEmail uses them to choose which details section to write.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsShowingOptions))]
    private bool isTherapist;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsShowingOptions))]
    private bool isSupplier;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsShowingOptions))]
    private bool isNeedingAssistance;

    /// <summary>
    /// -1 means no user type has been chosen. SaveOrPrint resets it to -1 so the save and print
    /// popups open with nothing selected.
    /// </summary>
    [ObservableProperty]
    private int userTypeIndex = -1;

    [ObservableProperty]
    private bool isSavePopup;

    [ObservableProperty]
    private bool isPrintPopup;

    /// <summary>
    /// Once this is set, later SendAutomatedEmail calls on this instance send nothing. It is set
    /// only after the API call returns, so a failed send can be tried again.
    /// </summary>
    private bool _hasSentAutoEmail;
    /// <summary>
    /// Object keys of the photos uploaded by the latest SendEmail. The automated copy reuses them,
    /// and it gets an empty list when no send has run.
    /// </summary>
    private List<string> _imageUrls;

    /// <summary>
    /// True once any user type has been chosen through SelectedPositionChanged.
    /// </summary>
    public bool IsShowingOptions => IsTherapist || IsSupplier || IsNeedingAssistance;

    /// <summary>
    /// The measurements the wizard confirmed, which the user measurements step adds to.
    /// </summary>
    public List<ReviewAnswer> Measurements => SessionService.Measurements;

    /// <summary>
    /// Recomputed on each read. The NotifyPropertyChangedFor attributes on the input fields tell
    /// the bindings when to read it again.
    /// </summary>
    public bool IsEmailValid => IsEmailValidValidation();

    /// <summary>
    /// Save validity needs a name, a valid email, a country, a state and a client reference. Unlike
    /// IsEmailValid, it ignores UserType and PostCode.
    /// </summary>
    public bool IsSaveValid => !FullName.IsNullOrWhiteSpace() && !EmailAddress.IsNullOrWhiteSpace() && EmailAddress.IsValidEmail() && !Country.IsNullOrWhiteSpace() && !State.IsNullOrWhiteSpace() && !ClientReference.IsNullOrWhiteSpace();

    /// <summary>
    /// A full-opacity button means the form is complete; 0.5 shows it dimmed.
    /// </summary>
    public double EmailButtonOpacity => IsEmailValid ? 1 : 0.5;

    public double SaveButtonOpacity => IsSaveValid ? 1 : 0.5;

    /// <summary>
    /// Only the format of the sender address is checked here; being filled in is not enough.
    /// </summary>
    public bool IsValidFromAddress => EmailAddress.IsValidEmail();

    /// <summary>
    /// Returns false when FullName is blank or when UserType is not one of four exact strings. For
    /// each accepted type it needs the name, a valid email, the country, the state and the post
    /// code, and "Supplier" also needs CompanyName. For example, a supplier with every field filled
    /// except the company name gets false.
    /// </summary>
    public bool IsEmailValidValidation()
    {
        // Holds the result. It stays false when FullName is blank, because the outer switch has no
        // case for true.
        var _ = false;

        switch (FullName.IsNullOrWhiteSpace())
        {
            case false:
                // The match is exact and case-sensitive against the strings written by
                // SelectedPositionChanged. A stored UserType with any other text falls through to
                // default.
                switch (UserType)
                {
                    case "Therapist":
                        _ = !FullName.IsNullOrWhiteSpace() &&
                            !EmailAddress.IsNullOrWhiteSpace() &&
                            EmailAddress.IsValidEmail() &&
                            !Country.IsNullOrWhiteSpace() &&
                            !State.IsNullOrWhiteSpace() &&
                            !PostCode.IsNullOrWhiteSpace();
                        break;

                    case "Aged care or Disability Support / Case Manager":
                        _ = !FullName.IsNullOrWhiteSpace() &&
                            !EmailAddress.IsNullOrWhiteSpace() &&
                            EmailAddress.IsValidEmail() &&
                            !Country.IsNullOrWhiteSpace() &&
                            !State.IsNullOrWhiteSpace() &&
                            !PostCode.IsNullOrWhiteSpace();
                        break;

                    case "Supplier":
                        _ = !FullName.IsNullOrWhiteSpace() &&
                            !CompanyName.IsNullOrWhiteSpace() &&
                            !EmailAddress.IsNullOrWhiteSpace() &&
                            EmailAddress.IsValidEmail() &&
                            !Country.IsNullOrWhiteSpace() &&
                            !State.IsNullOrWhiteSpace() &&
                            !PostCode.IsNullOrWhiteSpace();
                        break;

                    case "Person needing assistance":
                        _ = !FullName.IsNullOrWhiteSpace() &&
                            !EmailAddress.IsNullOrWhiteSpace() &&
                            EmailAddress.IsValidEmail() &&
                            !Country.IsNullOrWhiteSpace() &&
                            !State.IsNullOrWhiteSpace() &&
                            !PostCode.IsNullOrWhiteSpace();
                        break;

                    default:
                        return false;
                }

                break;
        }

        return _;
    }

    /// <summary>
    /// Maps the picker index to UserType and a flag. Indexes 0 and 1 both set IsTherapist, so a
    /// case manager gets the therapist section in CreateEmail, and only the UserType text tells the
    /// two apart. For example, index 2 gives "Supplier" with IsSupplier true. Any index outside 0–3
    /// clears all flags and leaves UserType as it was.
    /// </summary>
    [RelayCommand]
    public void SelectedPositionChanged()
    {
        // Clearing all three flags first keeps at most one of them true after the switch.
        IsTherapist = false;
        IsSupplier = false;
        IsNeedingAssistance = false;

        switch (UserTypeIndex)
        {
            case 0:
                UserType = "Therapist";
                IsTherapist = true;
                break;

            case 1:
                UserType = "Aged care or Disability Support / Case Manager";
                IsTherapist = true;
                break;

            case 2:
                UserType = "Supplier";
                IsSupplier = true;
                break;

            case 3:
                UserType = "Person needing assistance";
                IsNeedingAssistance = true;
                break;
        }
    }

    /// <summary>
    /// Wraps GenerateHtml(true), which includes the contact details block, in a page margin under a
    /// centred logo header. The finished HTML is handed to the print service along with a job name.
    /// </summary>
    [RelayCommand]
    public async Task Print()
    {
        var html = $@"
                <div style='margin: 10mm;'>
                    <div style='text-align: center;'>
                        <img src='https://www.product-site.example/images/logo.png'
                             style='margin: 0 auto 5mm auto'
                             height='45'>
                    </div>
                    {GenerateHtml(true)}
                </div>";

        await PrintService.PrintAsync(html, "PrintBathCheckResult");
    }

    [RelayCommand]
    public void Email()
    {
        // Opens the shared popup in email mode. Clearing the other two flags keeps only one mode
        // showing at a time.
        IsPopupShowing = true;
        IsEmailPopup = true;
        IsSavePopup = false;
        IsPrintPopup = false;
    }

    /// <summary>
    /// Any argument other than "save", including null, opens the print popup. The user-type choice
    /// is reset first, so these popups start with no type selected.
    /// </summary>
    [RelayCommand]
    public void SaveOrPrint(string saveOrPrint)
    {
        IsTherapist = false;
        IsSupplier = false;
        IsNeedingAssistance = false;
        UserTypeIndex = -1;

        IsEmailPopup = false;
        IsPopupShowing = true;
        IsSavePopup = false;
        IsPrintPopup = false;

        if (saveOrPrint == "save")
        {
            IsSavePopup = true;
        }
        else
        {
            IsPrintPopup = true;
        }
    }

    [RelayCommand]
    public void ClosePopup()
    {
        // Only hides the overlay and leaves the mode flags as they are. Each opening command sets
        // those flags again.
        IsPopupShowing = false;
    }

    [RelayCommand]
    public async Task ProductTap()
    {
        // Uses _code, and only the first product in JSON order gets this command in Init, so only
        // that product can be tapped.
        await NavigationService.NavigateToPageAsync("product-range/product-details", "product", _code, false);
    }

    /// <summary>
    /// initData must be a JSON string holding a list of products with at least one entry, because
    /// the cast, the deserialization and the read of the first product's code all depend on it.
    /// </summary>
    public override void Init(object initData)
    {
        base.Init(initData);

        // The base URL comes from an environment variable when one is set, and otherwise from a
        // fixed default.
        _bathCheckApi = RestService.For<
            IBathCheckApi>(
            Environment.GetEnvironmentVariable("BATHCHECK_API_URL") ?? "https://api-endpoint.example"
        );

        // Prefills the form from secure settings. Each assignment raises the validity
        // notifications declared on its field.
        FullName = SecureSettingsService.FullName;
        EmailAddress = SecureSettingsService.Email;
        Country = SecureSettingsService.Country;
        State = SecureSettingsService.State;
        PostCode = SecureSettingsService.PostCode;
        UserType = SecureSettingsService.UserType;

        var products = new List<Product>(JsonConvert.DeserializeObject<List<Product>>((string)initData));
        var first = products.FirstOrDefault();
        // _code is taken before sorting. If the first product in the JSON is not required but a
        // later one is, _code and Items[0] refer to different products.
        _code = first.Code;
        first.TapCommand = ProductTapCommand;
        // OrderByDescending on a bool puts true first. LINQ ordering is stable, so products with
        // equal IsRequired keep their JSON order.
        Items = new ObservableCollection<Product>(products.OrderByDescending(x => x.IsRequired));

        // A name stored in the session for this run becomes the page title; otherwise the fixed
        // review title is used.
        if (!SessionService.Name.IsNullOrWhiteSpace())
        {
            Title = SessionService.Name;
        }
        else
        {
            Title = AppText.ReviewTitle;
        }

        // Code "SB1" selects the shower instructions as they are. Any other code uses the bath
        // instructions after GetBathInstructions adjusts them for the first sorted product.
        if (_code == "SB1")
        {
            _furtherInstructions = SessionService.ShowerInstructions.ToHtmlList();
        }

        else
        {
            _furtherInstructions = GetBathInstructions(Items);
        }
    }

    /// <summary>
    /// Clears the six session photo values. The next CreateEmail then finds them blank and falls
    /// back to the copies kept in SettingsService.
    /// </summary>
    public override void ViewIsDisappearing()
    {
        base.ViewIsDisappearing();

        SessionService.ShowerPhoto0 = "";
        SessionService.ShowerPhoto1 = "";
        SessionService.ShowerPhoto2 = "";
        SessionService.BathPhoto0 = "";
        SessionService.BathPhoto1 = "";
        SessionService.BathPhoto2 = "";
    }

    /// <summary>
    /// Runs on the main thread because Items and the quantities are bound to the view. Going down
    /// from 1 removes the product instead of leaving 0; for example, 2 becomes 1, and 1 removes the
    /// entry.
    /// </summary>
    [RelayCommand]
    public void Minus(Product product)
    {
        EssentialService.BeginInvokeOnMainThread(() =>
        {
            if (product.Quantity > 1)
            {
                product.Quantity--;
            }
            else
            {
                Items.Remove(product);
            }
        });
    }

    /// <summary>
    /// Also marshalled to the main thread. There is no upper limit on the quantity.
    /// </summary>
    [RelayCommand]
    public void Plus(Product product)
    {
        EssentialService.BeginInvokeOnMainThread(() =>
        {
            product.Quantity++;
        });
    }

    [RelayCommand]
    public async Task SaveFromPopup(bool autoSave = false)
    {
        try
        {
            if (!IsSaveValid)
            {
                return;
            }

            IsPopupShowing = false;

            if (!ClientReference.IsNullOrWhiteSpace())
            {
                // History receives a copy of the current items, quantity changes and removals
                // included, stored under the client reference.
                var success = await HistoryService.AddHistory(new List<Product>(Items),
                    ClientReference);
                if (success)
                {
                    // Tells the account page to refresh. HideBackButton also makes Back pop to the
                    // root afterwards.
                    MessagingService.Send(this, "UpdateAccountPage");
                    HideBackButton = true;

                    if (!autoSave)
                    {
                        await EssentialService.DisplayAlert("SUCCESS",
                            "Successfully saved results, you can view them in the account tab.",
                            "OK");

                        // This call is not awaited: the email goes out on a background task.
                        // isSave true adds the contact details block through GenerateHtml.
                        SendAutomatedEmail("Save", true);
                    }

                    EssentialService.PreferencesClear();
                }
                else
                {
                    await EssentialService.DisplayAlert("ERROR", "An error occured when saving.", "OK");
                }
            }

            // The five contact fields are stored only when all of them are non-blank. This runs
            // even when the history save reported failure.
            if (!FullName.IsNullOrWhiteSpace() &&
                !EmailAddress.IsNullOrWhiteSpace() &&
                !Country.IsNullOrWhiteSpace() &&
                !State.IsNullOrWhiteSpace() &&
                !PostCode.IsNullOrWhiteSpace())
            {
                SecureSettingsService.FullName = FullName;
                SecureSettingsService.Email = EmailAddress;
                SecureSettingsService.Country = Country;
                SecureSettingsService.State = State;
                SecureSettingsService.PostCode = PostCode;
            }
        }
        catch (Exception e)
        {
            // Any exception, whether from history, alerts or settings, is logged and shown as the
            // same generic save error.
            e.Log();
            await EssentialService.DisplayAlert("ERROR", "An error occured when saving.", "OK");
        }
    }

    /// <summary>
    /// After a successful save, back goes to the root. Otherwise the previous page receives a JSON
    /// list of the non-required items, reflecting any quantity changes.
    /// </summary>
    public override async Task Back()
    {
        if (HideBackButton)
        {
            await NavigationService.PopToRootAsync();
        }
        else
        {
            await NavigationService.PopPageAsync(JsonConvert.SerializeObject(Items.Where(x => !x.IsRequired).ToList()));
        }
    }

    /// <summary>
    /// Web navigation goes to the order route by name instead of popping the stack.
    /// </summary>
    public async Task WebBack()
    {
        await NavigationService.NavigateToPageAsync("wizard/order");
    }

    [RelayCommand]
    public async Task SendEmail()
    {
        // Validation failure shows an alert before IsBusy is set, so the busy state never turns
        // on.
        if (!IsEmailValid)
        {
            await EssentialService.DisplayAlert("Error",
                "Please ensure all fields that a marked with an asterisk (*) ApiResponse mandatory and require a valid value",
                "OK");
            return;
        }

        try
        {
            IsBusy = true;
            IsValidToAddress = true;

            if (!SendResultsTo.IsNullOrWhiteSpace() && SendResultsTo.Contains(','))
            {
                foreach (var s in SendResultsTo.Split(','))
                    if (!s.IsValidEmail())
                    {
                        IsValidToAddress = false;

                        IsBusy = false;

                        return;
                    }
            }

            else if (SendResultsTo.IsNullOrWhiteSpace())
            {
                // A blank recipient field means the results go to the sender's own address.
                SendResultsTo = EmailAddress;
            }

            else if (!SendResultsTo.IsNullOrWhiteSpace() && !SendResultsTo.IsValidEmail())
            {
                // A single address with no comma must itself be a valid email.
                IsValidToAddress = false;

                IsBusy = false;

                return;
            }

            // The email's attachments are base64 strings, and each one becomes a separate upload
            // below.
            var email = CreateEmail();

            // Replaced on every send, so keys from an earlier send are never reused.
            _imageUrls = new List<string>();

            if (email.Attachments.Count > 0)
            {
                foreach (var attachment in email.Attachments)
                {
                    // A random GUID gives each photo its own object key. The API is asked for an
                    // upload URL for that key.
                    var objectKey = $"{Guid.NewGuid()}.jpeg";

                    var url = await _bathCheckApi.GetUploadUrl(objectKey);

                    url.Log(level:LogLevel.Info);

                    // Decodes the base64 attachment back into raw JPEG bytes for the PUT body.
                    var fileStream = new MemoryStream(Convert.FromBase64String(attachment));

                    // The web build uploads with HttpClient. Other platforms use HttpWebRequest
                    // and copy the bytes into the request stream by hand.
                    if(EssentialService.DevicePlatform == SharedPlatform.Web)
                    {
                        using var client = new HttpClient();
                        using var response = await client.PutAsync(url, new StreamContent(fileStream));
                    }
                    else
                    {
                        var request = WebRequest.Create(url) as HttpWebRequest;
                        request.Method = "PUT";
                        using (Stream s = request.GetRequestStream())
                        {
                            // The copy moves 8 × 1000 = 8000 bytes per Read/Write pass until Read
                            // returns 0.
                            byte[] buffer = new byte[8 * 1000];
                            using (fileStream)
                            {
                                int bytesRead = 0;
                                while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    s.Write(buffer, 0, bytesRead);
                                }
                            }
                        }
                        // Awaiting the response completes the PUT, and its status code is logged.
                        using (var res = (HttpWebResponse)await request.GetResponseAsync())
                            Logging.LogAsJson(res.StatusCode);
                    }

                    // The email request carries object keys, not upload URLs.
                    _imageUrls.Add(objectKey);
                }
            }

            var emailRequest = new EmailRequest
            {
                EmailAddress = EmailAddress,
                EmailHtml = email.Html,
                FullName = FullName,
                SendResultsTo = SendResultsTo,
                ImageUrls =  _imageUrls
            };

            // Any failure in the uploads or in this call jumps to the catch block, before history
            // is saved and before the automated copy starts.
            await _bathCheckApi.SendEmail(emailRequest);

            // Sent before the optional auto-save clears the preferences, so its recipients follow
            // the unit in force. Because the save path does not send its own copy, this "Email"
            // copy is the one the company receives.
            SendAutomatedEmail("Email");

            // Off the web, the results are also saved to history without prompting. That save
            // returns without a message when the save fields are incomplete.
            if (EssentialService.DevicePlatform != SharedPlatform.Web)
            {
                await SaveFromPopup(true);
            }

            IsBusy = false;
            IsPopupShowing = false;
            IsSuccess = true;

            // The longer message points to the account tab, and it is shown only when a save could
            // have happened, which needs a non-web platform and a client reference.
            if (EssentialService.DevicePlatform == SharedPlatform.Web || ClientReference.IsNullOrWhiteSpace())
            {
                await EssentialService.DisplayAlert("SUCCESS", "You have successfully sent an email.", "OK");
            }

            else
            {
                await EssentialService.DisplayAlert("SUCCESS",
                    "You have successfully sent an email. You can view a copy of results in the account tab.", "OK");
            }

            // The platform name is part of the event name, giving one analytics event per
            // platform.
            AnalyticsService.LogEvent($"Email_Success_on_{EssentialService.DevicePlatform}");

            // Unlike SaveFromPopup, a successful send stores all five fields without checking
            // whether they are blank, and it stores UserType too.
            SecureSettingsService.FullName = FullName;
            SecureSettingsService.Email = EmailAddress;
            SecureSettingsService.Country = Country;
            SecureSettingsService.State = State;
            SecureSettingsService.PostCode = PostCode;
            SecureSettingsService.UserType = UserType;
            SendResultsTo = "";
        }
        catch (Exception e)
        {
            // Failure resets the popup, the recipient field and the busy state, and it sets
            // HasError before alerting.
            IsPopupShowing = false;
            SendResultsTo = "";
            IsBusy = false;
            e.Log();
            HasError = true;
            await EssentialService.DisplayAlert("ERROR", "Email did not send, check your network and try again.",
                "OK");
        }
    }

    /// <summary>
    /// Returns at once: the email is built and sent inside Task.Run, and any error there is only
    /// logged. The method string tells the API whether the copy came from "Email" or "Save".
    /// </summary>
    public void SendAutomatedEmail(string method, bool isSave = false)
    {
        // The recipients are decided before the caller goes on to clear the preferences.
        var toAutoEmailAddress = "results@company.example,owner@company.example";

        // Imperial unit settings add one more address to the comma-separated recipient list.
        if (SettingsService.IsImperial)
        {
            toAutoEmailAddress += ",info@imperial-office.example";
        }

        Task.Run(async () =>
        {
            try
            {
                if (!_hasSentAutoEmail)
                {
                    // The automated variant adds a marker line at the top and the platform and
                    // version at the bottom. isSave decides whether GenerateHtml adds the contact
                    // details block.
                    var email = CreateEmail(true, isSave);

                    // It is null when no SendEmail has run on this instance, for example when the
                    // copy comes from the save path.
                    if (_imageUrls == null)
                    {
                        _imageUrls = new List<string>();
                    }

                    // Sender and user recipient fields are left unset. The API is given the
                    // company list through ToAutoEmailAddress.
                    var emailRequest = new EmailRequest
                    {
                        EmailHtml = email.Html,
                        FullName = FullName,
                        Method = method,
                        ToAutoEmailAddress = toAutoEmailAddress,
                        ImageUrls = _imageUrls
                    };
                    // The API's response is written to the console.
                    Console.WriteLine(await _bathCheckApi.SendAutomatedEmail(emailRequest));
                    _hasSentAutoEmail = true;
                }
            }
            catch (Exception e)
            {
                e.Log();
            }
        });
    }

    /// <summary>
    /// User-entered text is HTML-encoded before it is placed in the markup. Item names, codes and
    /// measurement values are inserted as they are.
    /// </summary>
    private static string Encode(string value) => WebUtility.HtmlEncode(value);

    /// <summary>
    /// Builds the shared body in this order: intro, optional contact details, items, measurements,
    /// further instructions and closing text. Print and both email variants use it.
    /// </summary>
    private string GenerateHtml(bool addContactDetails = false)
    {
        var html = "";

        if (addContactDetails)
        {
            html +=
                "<b>Thank you for using BathCheck in your bathroom. We hope our solution provides bathroom access.</b>";

            html +=
                "<br/><br/><b>Please share these results with your mobility equipment retailer to check Aldetia availability and pricing.</b>";

            html +=
                $@"<br/><br/><b>DETAILS OF YOUR TRIAL, for future reference</b><br/><ul><li>Name: {Encode(FullName)}</li><li>Email: {
                        Encode(EmailAddress)
                    }</li><li>Phone: {Encode(PhoneNumber)}</li><li>Country: {Encode(Country)}</li><li>State: {
                        Encode(State)
                    }</li><li>Post Code: {
                        Encode(PostCode)
                    }</li><li>Client Reference: {Encode(ClientReference)}</li></ul>";
        }

        html +=
            "<br/><b>ALDETIA ITEMS RECOMMENDED FOR THIS INSTALLATION INCLUDE</b><br/><ul>";

        // Codes "LAT" and "LAT-BELT" get "(therapist to confirm)", and "Part #49" gets "set". For
        // example, a LAT item with quantity 2 becomes "<li>Name (LAT) x 2 (therapist to
        // confirm)</li>".
        foreach (var item in Items)
            if (item.Code == "LAT" || item.Code == "LAT-BELT")
            {
                html +=
                    $"<li>{item.Name} ({item.Code}) x {item.Quantity} (therapist to confirm)</li>";
            }
            else if (item.Code == "Part #49")
            {
                html +=
                    $"<li>{item.Name} ({item.Code}) x {item.Quantity} set</li>";
            }
            else
            {
                html +=
                    $"<li>{item.Name} ({item.Code}) x {item.Quantity}</li>";
            }

        html +=
            "</ul><br/><b>MEASUREMENTS YOU HAVE CONFIRMED</b><br/><ul>";

        // Measurements come straight from the session, not from this view model.
        foreach (var reviewAnswer in SessionService.Measurements)
            html +=
                $"<li>{reviewAnswer.Name}: {reviewAnswer.Value}</li>";

        html += "</ul><br/><b>FURTHER INSTRUCTIONS</b><br/>";

        // Already HTML, built in Init, so it is appended without encoding.
        html += _furtherInstructions;

        html +=
            "<br/><b>Thank you again and please take the time to rate BathCheck and share it, just go to the app screen / BC Settings.</b>";

        return html;
    }

    /// <summary>
    /// Only one role section is written, checked in the order therapist, supplier, needing
    /// assistance; with no role chosen there is none. GenerateHtml(isSave) follows, so a save copy
    /// also carries the plain contact block.
    /// </summary>
    public Email CreateEmail(bool isAutomated = false, bool isSave = false)
    {
        var html = "";

        // The marker sits above all other text so that automated copies are easy to tell apart.
        if (isAutomated) html += "*THIS IS AN AUTOMATED COPY OF RESULTS*<br/><br/>";

        html +=
            "<b>Thank you for using BathCheck in your bathroom. We hope our solution provides bathroom access.</b>";

        html +=
            "<br/><br/><b>Please share these results with your mobility equipment retailer to check Aldetia availability and pricing.</b>";
        if (IsTherapist)
        {
            html +=
                $"<br/><br/><b>DETAILS OF YOUR TRIAL, for future reference</b><br/><ul><li>Are you the Therapist / Aged Care or Disability Support Case Manager  / Supplier / Person needing assistance: {
                    Encode(UserType)
                }</li><li>Therapist Name: {
                    Encode(FullName)
                }</li><li>Therapist Email: {
                    Encode(EmailAddress)
                }</li><li>Phone: {
                    Encode(PhoneNumber)
                }</li><li>Country: {
                    Encode(Country)
                }</li><li>State: {
                    Encode(State)
                }</li><li>Post Code: {
                    Encode(PostCode)
                }</li><li>Client Reference: {
                    Encode(ClientReference)
                }</li><li>Preferred Equipment Supplier: {
                    Encode(PreferredEquipmentSupplier)
                }</li><li>Comments: {Encode(Comments)}</li></ul>";
        }
        else if (IsSupplier)
        {
            html +=
                $"<br/><br/><b>DETAILS OF YOUR TRIAL, for future reference</b><br/><ul><li>Are you the Therapist / Aged Care or Disability Support Case Manager / Supplier / Person needing assistance: {
                    Encode(UserType)
                }</li><li>Supplier Name: {
                    Encode(FullName)
                }</li><li>Company Name: {
                    Encode(CompanyName)
                }</li><li>Supplier Email: {
                    Encode(EmailAddress)
                }</li><li>Phone: {
                    Encode(PhoneNumber)
                }</li><li>Country: {
                    Encode(Country)
                }</li><li>State: {
                    Encode(State)
                }</li><li>Post Code: {
                    Encode(PostCode)
                }</li><li>Therapist Reference: {
                    Encode(TherapistReference)
                }</li><li>Client Reference: {
                    Encode(ClientReference)
                }</li><li>Comments: {Encode(Comments)}</li></ul>";
        }
        else if (IsNeedingAssistance)
        {
            html +=
                $"<br/><br/><b>DETAILS OF YOUR TRIAL, for future reference</b><br/><ul><li>Are you the Therapist / Aged Care or Disability Support Case Manager / Supplier / Person needing assistance: {
                    Encode(UserType)
                }</li><li>Name of app user: {
                    Encode(FullName)
                }</li><li>Email of app user: {
                    Encode(EmailAddress)
                }</li><li>Phone: {
                    Encode(PhoneNumber)
                }</li><li>Country: {
                    Encode(Country)
                }</li><li>State: {
                    Encode(State)
                }</li><li>Post Code: {
                    Encode(PostCode)
                }</li><li>Therapist Name: {
                    Encode(TherapistName)
                }</li><li>Therapist Email: {
                    Encode(TherapistEmail)
                }</li><li>Preferred Equipment Supplier: {
                    Encode(PreferredEquipmentSupplier)
                }</li><li>Comments: {Encode(Comments)}</li></ul>";
        }

        // Contact details are repeated here only when isSave is true.
        html += GenerateHtml(isSave);

        // The footer names the platform and app version of the sender.
        if (isAutomated)
        {
            html +=
                $"<br/><br/> Sent from BathCheck {EssentialService.DevicePlatform} {EssentialService.Version}";
        }

        var email = new Email
        {
            Html = html,
            Attachments = new List<string>()
        };

        // The first sorted item decides between shower and bath photos. Each of the three slots
        // prefers the session value and otherwise uses the SettingsService value, so there are at
        // most three attachments. On the web the stored value is added as it is, and SendEmail
        // later decodes it as base64; on other platforms it is a file path that is read and
        // converted to base64.
        if (Items.FirstOrDefault().Code == "SB1")
        {
            if (!SessionService.ShowerPhoto0.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SessionService.ShowerPhoto0);
                }
                else
                {
                    // The file is opened read-only at the stored path, and the extension method
                    // turns its contents into a base64 string.
                    email.Attachments.Add(new FileStream(SessionService.ShowerPhoto0, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }
            else if (!SettingsService.ShowerPhoto0.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.ShowerPhoto0);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.ShowerPhoto0, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }

            if (!SessionService.ShowerPhoto1.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SessionService.ShowerPhoto1);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SessionService.ShowerPhoto1, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }
            else if (!SettingsService.ShowerPhoto1.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.ShowerPhoto1);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.ShowerPhoto1, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }

            if (!SessionService.ShowerPhoto2.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SessionService.ShowerPhoto2);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SessionService.ShowerPhoto2, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }
            else if (!SettingsService.ShowerPhoto2.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.ShowerPhoto2);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.ShowerPhoto2, FileMode.Open, FileAccess.Read)
                        .ConvertToBase64());
                }
            }
        }
        else
        {
            // Same three-slot fallback, using the bath photo values.
            if (!SessionService.BathPhoto0.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SessionService.BathPhoto0);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SessionService.BathPhoto0, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }
            else if (!SettingsService.BathPhoto0.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.BathPhoto0);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.BathPhoto0, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }

            if (!SessionService.BathPhoto1.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SessionService.BathPhoto1);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SessionService.BathPhoto1, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }
            else if (!SettingsService.BathPhoto1.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.BathPhoto1);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.BathPhoto1, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }

            if (!SessionService.BathPhoto2.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    // Convert.FromBase64String throws FormatException when the value is not valid
                    // base64, and that happens before the value is added.
                    Convert.FromBase64String(SessionService.BathPhoto2);
                    email.Attachments.Add(SessionService.BathPhoto2);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SessionService.BathPhoto2, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }
            else if (!SettingsService.BathPhoto2.IsNullOrWhiteSpace())
            {
                if (EssentialService.DevicePlatform == SharedPlatform.Web)
                {
                    email.Attachments.Add(SettingsService.BathPhoto2);
                }
                else
                {
                    email.Attachments.Add(new FileStream(SettingsService.BathPhoto2, FileMode.Open,
                        FileAccess.Read).ConvertToBase64());
                }
            }
        }

        return email;
    }

    /// <summary>
    /// Works on a copy of the session list, so the session instructions stay unchanged. The five
    /// messages are checked in order, and only the first one present is handled, at its first
    /// occurrence. Messages two and four leave the list as it is and stop the later checks.
    /// </summary>
    private string GetBathInstructions(ObservableCollection<Product> products)
    {
        var bathInstructions = SessionService.BathInstructions.ToList();

        if (bathInstructions.Contains(AppText.BathHeightErrorMessageOne))
        {
            var index = bathInstructions.IndexOf(AppText.BathHeightErrorMessageOne);

            if (products[0].Code.EqualsIgnoreCase("SB2"))
            {
                // For SB2 (case-insensitive), message one is replaced by an empty entry instead of
                // being removed, so the list keeps its length.
                bathInstructions[index] = "";
            }
        }
        else if (bathInstructions.Contains(AppText.BathHeightErrorMessageTwo))
        {
        }
        else if (bathInstructions.Contains(AppText.BathHeightErrorMessageThree))
        {
            var index = bathInstructions.IndexOf(AppText.BathHeightErrorMessageThree);

            if (products[0].Code.EqualsIgnoreCase("SB2"))
            {
                // Keeps the text before the first period and adds the period back. For a message
                // shaped like "X. Y.", SB2 gets "X.".
                bathInstructions[index] = $"{AppText.BathHeightErrorMessageThree.Split('.')[0]}.";
            }
            else
            {
                // Other products get the second piece plus a period. For "X. Y." that is " Y.",
                // with the leading space kept.
                bathInstructions[index] = $"{AppText.BathHeightErrorMessageThree.Split('.')[1]}.";
            }
        }
        else if (bathInstructions.Contains(AppText.BathHeightErrorMessageFour))
        {
        }
        else if (bathInstructions.Contains(AppText.BathHeightErrorMessageFive))
        {
            var index = bathInstructions.IndexOf(AppText.BathHeightErrorMessageFive);

            if (products[0].Code.EqualsIgnoreCase("SB2"))
            {
                // Message five is split the same way as message three: the first sentence for SB2.
                bathInstructions[index] = $"{AppText.BathHeightErrorMessageFive.Split('.')[0]}.";
            }
            else
            {
                // Other products get the second sentence of message five.
                bathInstructions[index] = $"{AppText.BathHeightErrorMessageFive.Split('.')[1]}.";
            }
        }

        // The adjusted list becomes the HTML list stored in _furtherInstructions.
        return bathInstructions.ToHtmlList();
    }
}
