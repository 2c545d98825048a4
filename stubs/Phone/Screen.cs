// Part of the phone stand-in (stubs/Phone): the phone's screen, as plain text. It shows the top page
// (the top modal, else the selected tab's navigation top, else MainPage): its title, then what it
// shows in tree order, with a number on what can be acted on, and any alert or action sheet. It runs
// on the UI thread and builds the items of item views from their templates, as a renderer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using InputCheckBox = Plugin.InputKit.Shared.Controls.CheckBox;

namespace Phone
{
    /// <summary>
    /// One thing on the screen that can be acted on: what it shows, and what a tap, typing or a
    /// pick does to it.
    /// </summary>
    public sealed class Target
    {
        public string Text { get; init; }
        public Action Tap { get; init; }
        public Action<string> Type { get; init; }
        public IList<string> Items { get; init; }
        public Action<int> Pick { get; init; }
    }

    public sealed class Screen
    {
        private readonly ConditionalWeakTable<ItemsView, Dictionary<object, View>> _itemViews = new ConditionalWeakTable<ItemsView, Dictionary<object, View>>();
        private readonly List<Target> _targets = new List<Target>();
        private StringBuilder _text;

        /// <summary>
        /// The alert or action sheet waiting for an answer, if any.
        /// </summary>
        public AlertArguments Alert { get; set; }

        public ActionSheetArguments ActionSheet { get; set; }

        /// <summary>
        /// The things that the last render numbered, from 1.
        /// </summary>
        public IReadOnlyList<Target> Targets => _targets;

        public static Page TopPage(out TabbedPage tabs)
        {
            tabs = null;
            var main = Application.Current?.MainPage;
            if (main == null)
            {
                return null;
            }

            var modals = main.Navigation.ModalStack;
            Page page = modals.Count > 0 ? modals[modals.Count - 1] : main;
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
            {
                tabs = modals.Count == 0 ? page as TabbedPage ?? tabs : null;
                page = container.CurrentPage;
            }
            return page;
        }

        public string Render()
        {
            _text = new StringBuilder();
            _targets.Clear();

            var page = TopPage(out var tabs);
            if (page == null)
            {
                return "(the screen is blank)\n";
            }

            var title = page.Title ?? (NavigationPage.GetTitleView(page) is View titleView ? TextOf(titleView) : null);
            _text.AppendLine($"== {title} ==");
            if (tabs != null)
            {
                _text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(t => t == tabs.CurrentPage ? $"[{t.Title}]" : t.Title)));
            }

            foreach (var item in page.ToolbarItems)
            {
                // Every toolbar item is listed as a target, including secondary ones, which a
                // device keeps in an overflow menu instead of on the bar.
                AddTarget(item.Text, () => ((IMenuItemController)item).Activate());
            }

            Walk(page, false, null);

            if (Alert != null)
            {
                _text.AppendLine($"!! {Alert.Title}: {Alert.Message} [{Alert.Accept}]{(Alert.Cancel != null ? $" [{Alert.Cancel}]" : "")}");
            }

            if (ActionSheet != null)
            {
                var buttons = ActionSheet.Buttons.Concat(new[] { ActionSheet.Destruction, ActionSheet.Cancel }).Where(b => b != null);
                _text.AppendLine($"!! {ActionSheet.Title}: " + string.Join(" ", buttons.Select(b => $"[{b}]")));
            }

            return _text.ToString();
        }

        /// <summary>
        /// The target a command names: its number, else the first whose text is, or else holds,
        /// the given text.
        /// </summary>
        public Target Find(string numberOrText, Func<Target, bool> fits)
        {
            if (int.TryParse(numberOrText, out var number))
            {
                return number >= 1 && number <= _targets.Count && fits(_targets[number - 1]) ? _targets[number - 1] : null;
            }

            var fitting = _targets.Where(fits).ToList();
            return fitting.FirstOrDefault(t => string.Equals(t.Text, numberOrText, StringComparison.OrdinalIgnoreCase))
                ?? fitting.FirstOrDefault(t => t.Text.Contains(numberOrText, StringComparison.OrdinalIgnoreCase));
        }

        private void AddTarget(string text, Action tap = null, Action<string> type = null, IList<string> items = null, Action<int> pick = null)
        {
            _targets.Add(new Target { Text = text, Tap = tap, Type = type, Items = items, Pick = pick });
            var shown = items == null ? text : $"{text}: " + string.Join(" | ", items);
            _text.AppendLine($"[{_targets.Count}] {shown}");
        }

        /// <summary>
        /// Shows the element and what it holds. Text inside something tappable is shown as part of
        /// it, not again on its own; label is the text of a tappable that holds an entry.
        /// </summary>
        private void Walk(Element element, bool insideTarget, string label)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            switch (element)
            {
                case Entry entry:
                    // Typing replaces the whole Text at once, and Focused, Unfocused and Completed
                    // are not raised, unlike typing into a device's entry.
                    AddTarget($"({(string.IsNullOrEmpty(entry.Placeholder) ? label : entry.Placeholder)}) {entry.Text}", type: text => entry.Text = text);
                    return;
                case Editor editor:
                    AddTarget($"({editor.Placeholder}) {editor.Text}", type: text => editor.Text = text);
                    return;
                case Picker picker:
                    var chosen = picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "";
                    AddTarget($"({picker.Title}) {chosen}", items: picker.Items.ToList(), pick: index => picker.SelectedIndex = index);
                    return;
                case Button button:
                    AddTarget(button.Text, () => button.SendClicked());
                    return;
                case InputCheckBox checkBox:
                    AddTarget($"[{(checkBox.IsChecked ? "x" : " ")}] {checkBox.Text}", () => Tapped(checkBox));
                    return;
                case ItemsView items:
                    WalkItems(items, insideTarget);
                    return;
            }

            var command = TouchEffect.GetCommand(element);
            var longPress = TouchEffect.GetLongPressCommand(element);
            var taps = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() ?? new List<TapGestureRecognizer>();
            var isTarget = command != null || longPress != null || taps.Count > 0;

            if (isTarget)
            {
                var text = TextOf(element);
                if (Descendants(element).Any(e => e is Entry))
                {
                    // A tap on a field's frame only focuses the field, so the field stands for it.
                    label = text;
                }
                else
                {
                    if (command != null || taps.Count > 0)
                    {
                        AddTarget(text, () => Tapped(element));
                    }

                    if (longPress != null)
                    {
                        // The long-press command runs as soon as this target is chosen, with no
                        // hold; on a device the touch effect runs it only after the press has been
                        // held.
                        AddTarget($"(long press) {text}", () => Run(longPress, TouchEffect.GetLongPressCommandParameter(element)));
                    }
                }
            }
            else if (!insideTarget)
            {
                switch (element)
                {
                    case Label shown when !string.IsNullOrWhiteSpace(LabelText(shown)):
                        _text.AppendLine(LabelText(shown));
                        break;
                    case Image image when image.Source is FileImageSource file && !string.IsNullOrEmpty(file.File):
                        _text.AppendLine($"(image {file.File})");
                        break;
                    case WebView web:
                        _text.AppendLine($"(web {(web.Source as UrlWebViewSource)?.Url})");
                        break;
                }
            }

            if (element is SwipeView swipe)
            {
                foreach (var item in swipe.RightItems.Concat(swipe.LeftItems).OfType<SwipeItem>())
                {
                    // Each swipe item is its own target and is activated at once; on a device the
                    // row must first be swiped open to show it.
                    AddTarget($"(swipe) {item.Text} {TextOf(swipe.Content)}", () => ((IMenuItemController)item).Activate());
                }
            }

            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                Walk(child, insideTarget || isTarget, label);
            }
        }

        private void WalkItems(ItemsView view, bool insideTarget)
        {
            if (view is StructuredItemsView structured && structured.Header is View header)
            {
                Walk(header, insideTarget, null);
            }

            var source = view.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (view is CarouselView carousel)
            {
                // A carousel shows one item at a time.
                source = source.Skip(carousel.Position).Take(1).ToList();
            }

            var grouped = view is GroupableItemsView groupable && groupable.IsGrouped;
            foreach (var item in source)
            {
                if (grouped)
                {
                    ShowItem(view, item, ((GroupableItemsView)view).GroupHeaderTemplate, insideTarget);
                    foreach (var member in (IEnumerable)item)
                    {
                        ShowItem(view, member, view.ItemTemplate, insideTarget);
                    }
                }
                else
                {
                    ShowItem(view, item, view.ItemTemplate, insideTarget);
                }
            }
        }

        /// <summary>
        /// Builds the item's view from the template once, and shows it.
        /// </summary>
        private void ShowItem(ItemsView view, object item, DataTemplate template, bool insideTarget)
        {
            var views = _itemViews.GetOrCreateValue(view);
            if (!views.TryGetValue(item, out var itemView))
            {
                if (template is DataTemplateSelector selector)
                {
                    template = selector.SelectTemplate(item, view);
                }

                itemView = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                itemView.BindingContext = item;
                itemView.Parent = view;
                views[item] = itemView;
            }

            Walk(itemView, insideTarget, null);
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                {
                    continue;
                }

                yield return child;
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>
        /// What an element shows: its labels, buttons and images, or else its type.
        /// </summary>
        private static string TextOf(Element element)
        {
            var texts = new[] { element }.Concat(Descendants(element)).Select(e => e switch
            {
                Label label => LabelText(label),
                Button button => button.Text,
                Image image when image.Source is FileImageSource file && !string.IsNullOrEmpty(file.File) => $"(image {file.File})",
                _ => null
            }).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();

            return texts.Count > 0 ? string.Join(" ", texts) : $"({element.GetType().Name})";
        }

        private static string LabelText(Label label)
        {
            var text = label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            return label.TextType == TextType.Html && text != null ? Regex.Replace(text, "<[^>]+>", " ") : text;
        }

        /// <summary>
        /// A tap: the touch effect's command, else the tap gestures.
        /// </summary>
        private static void Tapped(Element element)
        {
            var command = TouchEffect.GetCommand(element);
            if (command != null)
            {
                Run(command, TouchEffect.GetCommandParameter(element));
                return;
            }

            foreach (var tap in ((View)element).GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            {
                // Each tap recognizer is sent one tap, whatever its NumberOfTapsRequired; on a
                // device, a recognizer that needs two taps fires only on a double tap.
                tap.SendTapped((View)element);
            }
        }

        private static void Run(ICommand command, object parameter)
        {
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
