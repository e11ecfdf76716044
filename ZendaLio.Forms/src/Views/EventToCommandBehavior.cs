/*
 * Hooks a named event of the attached element by reflection, wrapping one private method in a
 * delegate of that event's own handler type. On each raise it passes the event args, converted
 * when a converter is set, to Command if the command can execute. The element's binding context is
 * copied onto the behaviour at attach and on every later change, because a behaviour does not
 * inherit it. Changing EventName while attached swaps the subscription, and detaching removes it
 * and stops tracking the context.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace ZendaLio.Forms.Views
{
    /// <summary>
    /// Runs Command when the attached element raises the event named by EventName. The command
    /// gets the event args, through Converter when one is set. The behaviour takes the element's
    /// BindingContext, so Command can be bound to the element's view model.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null, propertyChanged: OnEventNameChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty ConverterProperty =
            BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        VisualElement _element;
        Delegate _handler;
        EventInfo _eventInfo;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public IValueConverter Converter
        {
            get => (IValueConverter)GetValue(ConverterProperty);
            set => SetValue(ConverterProperty, value);
        }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            _element = bindable;
            // Copied before the event is hooked, so a Command binding can already resolve when the
            // first event arrives.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnElementBindingContextChanged;
            AddHandler(EventName);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            // Runs before _element is cleared, since removing the handler needs the element it was
            // added to.
            RemoveHandler();
            bindable.BindingContextChanged -= OnElementBindingContextChanged;
            _element = null;
            base.OnDetachingFrom(bindable);
        }

        void OnElementBindingContextChanged(object sender, EventArgs e) => BindingContext = _element?.BindingContext;

        static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            // Before attach there is no element to hook; OnAttachedTo subscribes using the current
            // EventName later.
            if (behavior._element == null)
                return;

            behavior.RemoveHandler();
            behavior.AddHandler((string)newValue);
        }

        void AddHandler(string eventName)
        {
            if (string.IsNullOrEmpty(eventName))
                return;

            // GetRuntimeEvent also finds inherited public events; an unknown name, e.g. "Clickd"
            // on a Button, throws ArgumentException at attach or at the rename.
            _eventInfo = _element.GetType().GetRuntimeEvent(eventName)
                         ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{eventName}' on {_element.GetType().Name}");

            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // Binding OnEvent(object, object) to handler types such as EventHandler<T> relies on
            // delegate parameter contravariance, which holds when the event's argument type is a
            // reference type.
            _handler = method.CreateDelegate(_eventInfo.EventHandlerType, this);
            _eventInfo.AddEventHandler(_element, _handler);
        }

        void RemoveHandler()
        {
            if (_eventInfo != null && _handler != null)
                _eventInfo.RemoveEventHandler(_element, _handler);

            _eventInfo = null;
            _handler = null;
        }

        void OnEvent(object sender, object eventArgs)
        {
            var command = Command;
            if (command == null)
                return;

            // The converter gets target type object, a null parameter and a null culture.
            var parameter = Converter != null ? Converter.Convert(eventArgs, typeof(object), null, null) : eventArgs;

            if (command.CanExecute(parameter))
                command.Execute(parameter);
        }
    }
}
