// Stands in for Xamarin.CommunityToolkit's StateLayout, StateView and LayoutState. Here StateLayout
// shows, among the StateView children of a layout, only the one whose key matches the current state;
// it works as a layout of its own and as attached properties on another layout (a Grid).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    /// <summary>
    /// The states a StateLayout can be in; Custom picks a StateView by its CustomStateKey.
    /// </summary>
    public enum LayoutState
    {
        None,
        Loading,
        Saving,
        Success,
        Error,
        Empty,
        Custom
    }

    /// <summary>
    /// A view shown by its StateLayout only while the layout's state matches StateKey (and, for
    /// Custom, CustomStateKey).
    /// </summary>
    public class StateView : ContentView
    {
        /// <summary>The state this view is shown in.</summary>
        public static readonly BindableProperty StateKeyProperty =
            BindableProperty.Create(nameof(StateKey), typeof(LayoutState), typeof(StateView), LayoutState.None,
                propertyChanged: OnKeyChanged);

        /// <summary>The custom state key this view is shown for, when the state is Custom.</summary>
        public static readonly BindableProperty CustomStateKeyProperty =
            BindableProperty.Create(nameof(CustomStateKey), typeof(string), typeof(StateView), null,
                propertyChanged: OnKeyChanged);

        /// <summary>The state this view is shown in.</summary>
        public LayoutState StateKey
        {
            get => (LayoutState)GetValue(StateKeyProperty);
            set => SetValue(StateKeyProperty, value);
        }

        /// <summary>The custom state key this view is shown for, when the state is Custom.</summary>
        public string CustomStateKey
        {
            get => (string)GetValue(CustomStateKeyProperty);
            set => SetValue(CustomStateKeyProperty, value);
        }

        static void OnKeyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (((StateView)bindable).Parent is Layout<View> host)
            {
                StateLayout.UpdateVisibility(host);
            }
        }
    }

    /// <summary>
    /// A Grid that shows only the StateView child matching CurrentState and CurrentCustomStateKey.
    /// Its attached properties do the same for any other layout, whose StateViews are listed in
    /// StateLayout.StateViews.
    /// </summary>
    public class StateLayout : Grid
    {
        /// <summary>The state of the layout; None shows the content that is not a StateView.</summary>
        public static readonly BindableProperty CurrentStateProperty =
            BindableProperty.CreateAttached("CurrentState", typeof(LayoutState), typeof(StateLayout), LayoutState.None,
                propertyChanged: OnStateChanged);

        /// <summary>The key of the custom state, used while CurrentState is Custom.</summary>
        public static readonly BindableProperty CurrentCustomStateKeyProperty =
            BindableProperty.CreateAttached("CurrentCustomStateKey", typeof(string), typeof(StateLayout), null,
                propertyChanged: OnStateChanged);

        /// <summary>The StateViews of a layout; each one added becomes a child of that layout.</summary>
        public static readonly BindableProperty StateViewsProperty =
            BindableProperty.CreateAttached("StateViews", typeof(IList<StateView>), typeof(StateLayout), null,
                defaultValueCreator: CreateStateViews);

        /// <summary>The state of the layout.</summary>
        public LayoutState CurrentState
        {
            get => GetCurrentState(this);
            set => SetCurrentState(this, value);
        }

        /// <summary>The key of the custom state, used while CurrentState is Custom.</summary>
        public string CurrentCustomStateKey
        {
            get => GetCurrentCustomStateKey(this);
            set => SetCurrentCustomStateKey(this, value);
        }

        /// <summary>Gets the state of a layout.</summary>
        public static LayoutState GetCurrentState(BindableObject bindable) => (LayoutState)bindable.GetValue(CurrentStateProperty);

        /// <summary>Sets the state of a layout.</summary>
        public static void SetCurrentState(BindableObject bindable, LayoutState value) => bindable.SetValue(CurrentStateProperty, value);

        /// <summary>Gets the custom state key of a layout.</summary>
        public static string GetCurrentCustomStateKey(BindableObject bindable) => (string)bindable.GetValue(CurrentCustomStateKeyProperty);

        /// <summary>Sets the custom state key of a layout.</summary>
        public static void SetCurrentCustomStateKey(BindableObject bindable, string value) => bindable.SetValue(CurrentCustomStateKeyProperty, value);

        /// <summary>Gets the StateViews of a layout, created empty on first use.</summary>
        public static IList<StateView> GetStateViews(BindableObject bindable) => (IList<StateView>)bindable.GetValue(StateViewsProperty);

        /// <summary>A child added directly (a StateView in XAML) is shown or hidden at once.</summary>
        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            UpdateVisibility(this);
        }

        /// <summary>
        /// Shows the StateViews of the host that match its state and hides the others; the other
        /// children are shown only while the state is None.
        /// </summary>
        internal static void UpdateVisibility(Layout<View> host)
        {
            LayoutState state = GetCurrentState(host);
            string customKey = GetCurrentCustomStateKey(host);

            foreach (View child in host.Children.ToList())
            {
                bool visible = child is StateView stateView
                    ? state != LayoutState.None
                        && stateView.StateKey == state
                        && (state != LayoutState.Custom || stateView.CustomStateKey == customKey)
                    : state == LayoutState.None;

                // Only a real change is written, so a binding on IsVisible stays while it agrees.
                if (child.IsVisible != visible)
                {
                    child.IsVisible = visible;
                }
            }
        }

        static void OnStateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is Layout<View> host)
            {
                UpdateVisibility(host);
            }
        }

        static object CreateStateViews(BindableObject bindable)
        {
            var stateViews = new ObservableCollection<StateView>();
            stateViews.CollectionChanged += (sender, e) => OnStateViewsChanged(bindable as Layout<View>, stateViews, e);
            return stateViews;
        }

        static void OnStateViewsChanged(Layout<View> host, IList<StateView> stateViews, NotifyCollectionChangedEventArgs e)
        {
            if (host == null)
            {
                return;
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                foreach (StateView orphan in host.Children.OfType<StateView>().Where(view => !stateViews.Contains(view)).ToList())
                {
                    host.Children.Remove(orphan);
                }
            }

            if (e.OldItems != null)
            {
                foreach (StateView removed in e.OldItems)
                {
                    host.Children.Remove(removed);
                }
            }

            if (e.NewItems != null)
            {
                foreach (StateView added in e.NewItems)
                {
                    if (!host.Children.Contains(added))
                    {
                        host.Children.Add(added);
                    }
                }
            }

            UpdateVisibility(host);
        }
    }
}
