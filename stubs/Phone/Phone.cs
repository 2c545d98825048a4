// Part of the phone stand-in (stubs/Phone): the phone itself. It plays the platform head that runs
// the app: it sets up Xamarin.Forms' platform, registers the platform's analytics and printer,
// creates the App and starts it, sends Appearing and Disappearing as a platform does, shows alerts,
// and carries out the commands typed on its text screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BathCheck.Forms;
using BathCheck.Forms.Services;
using TinyIoC;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    public sealed class Phone : IDisposable
    {
        private static readonly object Output = new object();
        private static StringBuilder _transcript;
        private readonly UiThread _ui = new UiThread();
        private List<Page> _shown = new List<Page>();

        public Screen Screen { get; } = new Screen();

        public App App { get; private set; }

        /// <summary>
        /// Everything the phone has printed since it started.
        /// </summary>
        public string Transcript
        {
            get
            {
                lock (Output)
                {
                    return _transcript.ToString();
                }
            }
        }

        /// <summary>
        /// Turns the phone on and starts the app, as its platform head does.
        /// </summary>
        public static Phone Start()
        {
            lock (Output)
            {
                if (_transcript == null)
                {
                    _transcript = new StringBuilder();
                    Console.SetOut(TextWriter.Synchronized(new Tee(Console.Out)));
                }
                _transcript.Clear();
            }

            var phone = new Phone();
            phone._ui.Invoke(() =>
            {
                Device.PlatformServices = new PlatformServices(phone._ui);
                Device.Info = new PhoneDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();

                TinyIoCContainer.Current.Register<IFirebaseAnalytics>(new PhoneAnalytics());
                TinyIoCContainer.Current.Register<IPlatformPrintService>(new PhonePrinter());

                MessagingCenter.Subscribe<Page, AlertArguments>(phone, Page.AlertSignalName, (page, alert) => phone.Screen.Alert = alert);
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(phone, Page.ActionSheetSignalName, (page, sheet) => phone.Screen.ActionSheet = sheet);

                phone.App = new App();
                phone._ui.AfterWork = phone.SendAppearing;
                phone.App.SendStart();
                return 0;
            });
            phone._ui.WaitIdle();
            return phone;
        }

        /// <summary>
        /// Runs a function on the UI thread, as the app's own code runs.
        /// </summary>
        public T OnUi<T>(Func<T> function) => _ui.Invoke(function);

        /// <summary>
        /// Renders the screen as it is now.
        /// </summary>
        public string Show() => _ui.Invoke(Screen.Render);

        /// <summary>
        /// Carries out one command, waits until the UI thread is idle, then prints and returns the
        /// screen.
        /// </summary>
        public string Do(string command)
        {
            var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var verb = words.FirstOrDefault() ?? "show";
            var rest = words.Skip(1).ToArray();
            // What the command names may still be on its way to the screen, so it is looked for
            // again for a while.
            var waited = Stopwatch.StartNew();
            string error;
            while ((error = _ui.Invoke(() => Carry(verb, rest))) != null && waited.Elapsed.TotalSeconds < 5)
            {
                Thread.Sleep(50);
            }

            if (error != null)
            {
                Console.WriteLine($"?? {error}");
            }

            _ui.WaitIdle();
            var screen = Show();
            Console.Write(screen);
            return screen;
        }

        /// <summary>
        /// Waits until the screen or the transcript shows the text, and returns the screen.
        /// </summary>
        public string WaitFor(string text, int seconds = 10)
        {
            var waited = Stopwatch.StartNew();
            string screen;
            while (!(screen = Show()).Contains(text) && !Transcript.Contains(text))
            {
                if (waited.Elapsed.TotalSeconds > seconds)
                {
                    throw new TimeoutException($"'{text}' did not appear. The screen shows:\n{screen}");
                }
                Thread.Sleep(50);
            }
            return screen;
        }

        private string Carry(string verb, string[] words)
        {
            Screen.Render();
            switch (verb)
            {
                case "show":
                    return null;
                case "tap":
                    var tapped = Screen.Find(string.Join(" ", words), t => t.Tap != null);
                    if (tapped == null)
                    {
                        return "nothing to tap there";
                    }
                    tapped.Tap();
                    return null;
                case "type":
                    return Split(words, t => t.Type != null, (target, value) => target.Type(value));
                case "pick":
                    return Split(words, t => t.Pick != null, (target, item) =>
                    {
                        var index = target.Items.ToList().FindIndex(i => string.Equals(i, item, StringComparison.OrdinalIgnoreCase));
                        if (index >= 0)
                        {
                            target.Pick(index);
                        }
                    });
                case "tab":
                    return SelectTab(string.Join(" ", words));
                case "answer":
                    return Answer(string.Join(" ", words));
                case "back":
                    Back();
                    return null;
                default:
                    Console.WriteLine($"?? unknown command '{verb}'");
                    return null;
            }
        }

        /// <summary>
        /// Splits "N|TEXT VALUE": the longest leading words that name a target, then the value.
        /// </summary>
        private string Split(string[] words, Func<Target, bool> fits, Action<Target, string> act)
        {
            for (var count = words.Length; count >= 1; count--)
            {
                var target = Screen.Find(string.Join(" ", words.Take(count)), fits);
                if (target != null)
                {
                    act(target, string.Join(" ", words.Skip(count)));
                    return null;
                }
            }
            return "no such field";
        }

        private string SelectTab(string numberOrTitle)
        {
            Screen.TopPage(out var tabs);
            var tab = int.TryParse(numberOrTitle, out var number)
                ? tabs?.Children.ElementAtOrDefault(number - 1)
                : tabs?.Children.FirstOrDefault(t => string.Equals(t.Title, numberOrTitle, StringComparison.OrdinalIgnoreCase));
            if (tab == null)
            {
                return "no such tab";
            }
            tabs.CurrentPage = tab;
            return null;
        }

        private string Answer(string button)
        {
            if (Screen.Alert is AlertArguments alert)
            {
                Screen.Alert = null;
                alert.SetResult(string.Equals(button, alert.Accept, StringComparison.OrdinalIgnoreCase));
                return null;
            }

            if (Screen.ActionSheet is ActionSheetArguments sheet)
            {
                Screen.ActionSheet = null;
                sheet.SetResult(button);
                return null;
            }
            return "nothing to answer";
        }

        /// <summary>
        /// The device's back button: the top page handles it, else a modal closes.
        /// </summary>
        private void Back()
        {
            var main = Application.Current.MainPage;
            var modals = main.Navigation.ModalStack;
            var top = modals.Count > 0 ? modals[modals.Count - 1] : main;
            if (!top.SendBackButtonPressed() && modals.Count > 0)
            {
                main.Navigation.PopModalAsync();
            }
        }

        /// <summary>
        /// After each piece of work, the pages that stopped showing get Disappearing and the pages
        /// that started showing get Appearing, as when the main page, the selected tab, a push, a
        /// pop or a modal changes on a device.
        /// </summary>
        private void SendAppearing()
        {
            var shown = new List<Page>();
            var main = Application.Current?.MainPage;
            if (main != null)
            {
                var modals = main.Navigation.ModalStack;
                for (Page page = modals.Count > 0 ? modals[modals.Count - 1] : main; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                {
                    page.IsPlatformEnabled = true;
                    shown.Add(page);
                }
            }

            var same = 0;
            while (same < shown.Count && same < _shown.Count && shown[same] == _shown[same])
            {
                same++;
            }

            var gone = _shown.ElementAtOrDefault(same);
            var come = shown.ElementAtOrDefault(same);
            _shown = shown;
            gone?.SendDisappearing();
            come?.SendAppearing();
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            _ui.Dispose();
        }

        /// <summary>
        /// Writes what the phone prints to the console and keeps it in the transcript.
        /// </summary>
        private sealed class Tee : TextWriter
        {
            private readonly TextWriter _console;

            public Tee(TextWriter console)
            {
                _console = console;
            }

            public override Encoding Encoding => _console.Encoding;

            public override void Write(char value)
            {
                lock (Output)
                {
                    _transcript.Append(value);
                }
                _console.Write(value);
            }

            public override void Write(string value)
            {
                lock (Output)
                {
                    _transcript.Append(value);
                }
                _console.Write(value);
            }
        }
    }
}
