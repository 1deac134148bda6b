/*
 * Builds a display string in Value from a format string and a collection of child argument
 * elements. Value is recomputed whenever a format property, the collection, or any argument's Key
 * or Value changes. The constructor creates Arguments and subscribes to its changes. Adding an
 * argument registers value-changed handlers through static property descriptors, removing one
 * unregisters them, and attachedArguments remembers which items are hooked. UpdateValue tries
 * NamedFormat first, then the positional Format, and falls back to DefaultValue when neither is
 * set or formatting fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Ellemex.Framework.Toolkit;

#pragma warning disable 1591

namespace Ellemex.Framework.UXLibrary.Helper
{
    [ContentProperty("Arguments")]
    [DefaultProperty("Value")]
    public class NamedFormatHelper : InvisibleHelperElement
    {
        public NamedFormatHelper()
        {
            // The descriptors are static fields resolved once. Without them, edits to an argument
            // could not be observed, so construction fails instead of producing a helper that
            // never updates.
            if (NamedFormatParamKeyDescriptor == null || NamedFormatParamValueDescriptor == null)
                throw new Toolkit.FrameworkException("Cannot initialize property descriptors");
            Arguments = new ObservableCollection<NamedFormatArgument>();
            Arguments.CollectionChanged += OnCollectionChanged;
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(NamedFormatHelper));


        public ObservableCollection<NamedFormatArgument> Arguments { get; private set; }
        /// <summary>
        /// Exposes the arguments as logical children, so bindings and resource lookups inside them
        /// resolve through this element.
        /// </summary>
        protected override IEnumerator LogicalChildren => Arguments.GetEnumerator();

        public string NamedFormat
        {
            get { return (string)GetValue(NamedFormatProperty); }
            set { SetValue(NamedFormatProperty, value); }
        }
        public static readonly DependencyProperty NamedFormatProperty =
            DependencyProperty.Register("NamedFormat", typeof(string), typeof(NamedFormatHelper), new UIPropertyMetadata(OnFormatChanged));

        public string Format
        {
            get { return (string)GetValue(FormatProperty); }
            set { SetValue(FormatProperty, value); }
        }
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register("Format", typeof(string), typeof(NamedFormatHelper), new FrameworkPropertyMetadata(OnFormatChanged));

        public string DefaultValue
        {
            get { return (string)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }
        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(string), typeof(NamedFormatHelper), new FrameworkPropertyMetadata(OnFormatChanged));

        public bool AllowForeignTags
        {
            get { return (bool)GetValue(AllowForeignTagsProperty); }
            set { SetValue(AllowForeignTagsProperty, value); }
        }
        public static readonly DependencyProperty AllowForeignTagsProperty =
            DependencyProperty.Register("AllowForeignTags", typeof(bool), typeof(NamedFormatHelper), new UIPropertyMetadata(false, OnFormatChanged));

        /// <summary>
        /// Shared callback for NamedFormat, Format, DefaultValue and AllowForeignTags, so a change
        /// to any of them rebuilds Value.
        /// </summary>
        private static void OnFormatChanged(DependencyObject self, DependencyPropertyChangedEventArgs e)
        {
            ((NamedFormatHelper)self).UpdateValue();
        }

        private static readonly DependencyPropertyDescriptor NamedFormatParamKeyDescriptor =
            DependencyPropertyDescriptor.FromProperty(NamedFormatArgument.KeyProperty, typeof(NamedFormatArgument));
        private static readonly DependencyPropertyDescriptor NamedFormatParamValueDescriptor =
            DependencyPropertyDescriptor.FromProperty(NamedFormatArgument.ValueProperty, typeof(NamedFormatArgument));

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // New items are hooked before old ones are unhooked, and a Replace event carries both
            // lists.
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is NamedFormatArgument)
                    {
                        attachedArguments.Add(item);
                        AddLogicalChild(item);
                        AddVisualChild(item as NamedFormatArgument);
                        NamedFormatParamKeyDescriptor.AddValueChanged(item, OnArgumentChanged);
                        NamedFormatParamValueDescriptor.AddValueChanged(item, OnArgumentChanged);
                    }
                }
            }
            // Clear raises Reset without old items, so the arguments attached so far are detached.
            IList oldItems = e.Action == NotifyCollectionChangedAction.Reset ? attachedArguments.ToArray() : e.OldItems;
            if (oldItems != null)
            {
                foreach (object item in oldItems)
                {
                    if (item is NamedFormatArgument)
                    {
                        attachedArguments.Remove(item);
                        NamedFormatParamValueDescriptor.RemoveValueChanged(item, OnArgumentChanged);
                        NamedFormatParamKeyDescriptor.RemoveValueChanged(item, OnArgumentChanged);
                        RemoveVisualChild(item as NamedFormatArgument);
                        RemoveLogicalChild(item);
                    }
                }
            }
            // Runs once per collection change, after both passes, so a Replace leads to a single
            // recomputation with the new item already in place.
            UpdateValue();
        }

        private readonly List<object> attachedArguments = new List<object>();

        private void OnArgumentChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            // NamedFormat takes priority over Format when both are set. The arguments are read
            // afresh on every call, so no cached state can go stale.
            if (NamedFormat != null)
            {
                Dictionary<string, string> parameters = new Dictionary<string, string>();

                foreach (NamedFormatArgument arg in Arguments)
                {
                    // Arguments without a key are skipped, and when a key repeats, the last
                    // argument in collection order supplies the value.
                    if (arg.Key != null)
                        parameters[arg.Key] = arg.Value;
                }

                // Whatever causes TryNamedFormat to return null, Value then shows DefaultValue
                // instead; AllowForeignTags is passed through unchanged.
                Value = NamedFormat.TryNamedFormat(parameters, AllowForeignTags) ?? DefaultValue;
            }
            else if (Format != null)
            {
                // Positional arguments follow collection order and their keys are ignored on this
                // path. With Format "{0}-{1}" and arguments valued "a" and "b", Value becomes
                // "a-b".
                object[] parameters = new object[Arguments.Count];
                for (int i = 0; i < Arguments.Count; i++)
                    parameters[i] = Arguments[i].Value;
                try
                {
                    // A placeholder index beyond the argument count, or a malformed format, throws
                    // FormatException and shows DefaultValue. Null argument values format as empty
                    // text.
                    Value = string.Format(CultureInfo.CurrentCulture, Format, parameters);
                }
                catch (FormatException)
                {
                    Value = DefaultValue;
                }

            }
            else
            {
                Value = DefaultValue;
            }
        }
    }
}
