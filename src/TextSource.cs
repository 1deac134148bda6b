/*
 * Factory methods that build text sources, plus BbcodeImpl, which renders markup. BbcodeImpl asks
 * its wrapped plain source to write text into a TextBlock's Tag. On Loaded it parses that Tag into
 * inlines and keeps listening for Tag changes until Unloaded.
 */
using System.Windows.Data;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using System.Collections;
using System;
using Ellemex.Framework.UXLibrary.Helper.Bbcode;
using Ellemex.Framework.UXLibrary.Controls;
using System.ComponentModel;
using Ellemex.Framework.Toolkit;
namespace Ellemex.Framework.UXLibrary {
    public static class TextSource {
        /// <summary>
        /// One shared instance; it writes an empty string into the target property and offers no
        /// auxiliary elements.
        /// </summary>
        public static readonly IPlainTextSource Empty = new EmptyImpl();
        [System.Diagnostics.DebuggerDisplay("(empty)")]
        private class EmptyImpl : PlainImpl {
            public override void Assign(FrameworkElement fe, DependencyProperty dp) {
                fe.SetValue(dp, "");
            }
            public override IEnumerable<FrameworkElement> AuxilliaryElements { get { yield break; } }
        }

        /// <summary>
        /// Plain strings are first wrapped by String, so both overloads go through the same
        /// BbcodeImpl path.
        /// </summary>
        public static ITextSource Bbcode(string source) {
            return new BbcodeImpl(String(source));
        }

        public static ITextSource Bbcode(IPlainTextSource source) {
            return new BbcodeImpl(source);
        }



        public static IPlainTextSource Binding(BindingBase sourceBinding) {
            return new BindingImpl(sourceBinding);
        }

        public static IPlainTextSource Binding(object source, DependencyProperty dp) {
            // The binding path is the property's registered name, for example
            // TextBlock.TextProperty gives the path Text on source.
            return new BindingImpl(new Binding(dp.Name) { Source = source });
        }

        public static IPlainTextSource Binding(object source, string propertyName) {
            return new BindingImpl(new Binding(propertyName) { Source = source });
        }

        /// <summary>
        /// Creates a compound text source, allowing to create a text source, based on the formatting pattern set in formatString, replacing placeholders with data from arguments.
        /// </summary>
        /// <param name="formatString">Formatting string</param>
        /// <param name="arguments">Object, defining parameters.</param>
        /// <returns>IPlainTextSource</returns>
        public static IPlainTextSource Compound(IPlainTextSource formatString, object arguments) {
            // The compound overloads differ only in which ObjectParseHelper method converts
            // arguments before CompoundImpl receives them.
            return new CompoundImpl(formatString, ObjectParseHelper.ParseObjectParameter(arguments, null));
        }

        public static IPlainTextSource Compound(IPlainTextSource formatString, Dictionary<string, IPlainTextSource> arguments) {
            return new CompoundImpl(formatString, arguments);
        }

        public static IPlainTextSource StringCompound(string formatString, object arguments) {
            return StringCompound(String(formatString), arguments);
        }
        public static IPlainTextSource StringCompound(IPlainTextSource formatString, object arguments) {
            return new CompoundImpl(formatString, ObjectParseHelper.ParseObjectParameterAsString(arguments));
        }

        public static IPlainTextSource DynamicCompound(string formatString, object arguments) {
            // Unlike StringCompound, which wraps formatString as literal text, this treats
            // formatString as a resource key through DynamicResource.
            return DynamicCompound(DynamicResource(formatString), arguments);
        }

        public static IPlainTextSource DynamicCompound(IPlainTextSource formatString, object arguments) {
            return new CompoundImpl(formatString, ObjectParseHelper.ParseObjectParameterAsDynamic(arguments));
        }


        public static IPlainTextSource DynamicResource(string sourceID) {
            return new DynamicResourceImpl(sourceID);
        }


        public static IPlainTextSource DynamicResource(IPlainTextSource textSource) {
            return new DynamicResourceImpl(textSource);
        }

        public static IPlainTextSource String(string source) {
            return new StringImpl(source);
        }
    }

    internal class BbcodeImpl : ITextSource {
        public BbcodeImpl(IPlainTextSource source) {
            Source = source;
            // Created once per instance and returned by Content, so every read gives this same
            // element.
            textBlock = new TextBlock { TextWrapping = TextWrapping.Wrap };
            textBlock.Loaded += (sender, e) => {
                // Renders the Tag already set by Assign, because the value-changed handler is only
                // attached here and would miss earlier values.
                OnTbTagChanged(textBlock, new EventArgs());
                dpd.AddValueChanged(textBlock, OnTbTagChanged);
            };

            textBlock.Unloaded += (sender, e) => {
                // Detaching keeps the shared static descriptor from holding this handler once the
                // block leaves the tree; a later Loaded attaches it again.
                dpd.RemoveValueChanged(textBlock, OnTbTagChanged);
            };
            // Text goes into Tag rather than Text, so the raw markup is never shown;
            // OnTbTagChanged turns it into inlines.
            source.Assign(textBlock, FrameworkElement.TagProperty);


        }
        private void OnTbTagChanged(object sender, EventArgs args) {
            // Clearing first means a null or non-string Tag leaves the block empty, and a parse
            // failure also ends with no inlines rather than a partial result.
            textBlock.Inlines.Clear();
            var txt = textBlock.Tag as string;
            if (txt != null) {
                try {
                    textBlock.Inlines.AddRange(BbcodeParser.Parse(txt));
                }
                catch (BbcodeException exc) {
                    Logger.Error("Cannot parse bbcode string", exc);
                    textBlock.Inlines.Clear();
                }
            }

        }
        IPlainTextSource Source;
        private TextBlock textBlock;

        /// <summary>
        /// One descriptor for TextBlock's Tag, shared by every instance; subscriptions are tracked
        /// per TextBlock.
        /// </summary>
        private static DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(FrameworkElement.TagProperty, typeof(TextBlock));
        public IEnumerable<FrameworkElement> AuxilliaryElements { get { return this.Source.AuxilliaryElements; } }

        public TextBlock Content { get { return this.textBlock; } }
    }



}
