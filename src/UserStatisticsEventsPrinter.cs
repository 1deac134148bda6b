/*
 * Turns a routed event into a short text path naming the element it came from, plus a UIEventId
 * parsed from the event's name. GetVisualPath starts at the event's original source and climbs
 * parents, running the adder functions in order on each element. The first adder that recognizes
 * the element appends a prefixed marker and says whether to move on to the parent or stop.
 * Unrecognized elements get a type marker only when they are the starting element or the root.
 * Each Print call uses a new EventInformation, so nothing is kept between events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Ellemex.Framework.UXLibrary.Controls;
using Ellemex.Framework.UXLibrary.Helper;
using Ellemex.Framework.UXLibrary.Skins;

namespace Ellemex.Framework.UXLibrary {
    public class UserStatisticsEventsPrinter : IEventsPrinter {

        protected class EventInformation {

            public EventInformation(RoutedEventArgs evt) {
                this.evt = evt;
            }

            private delegate Continuation AdderDelegate(DependencyObject dp, StringBuilder sbPath);
            /// <summary>
            /// Order matters: on each element the first adder returning anything but Continue wins,
            /// so a user-statistics id beats a command id, which beats an automation id.
            /// </summary>
            private static AdderDelegate[] addFuncs = new AdderDelegate[] {
                                                                              AddUserStatisticsId,
                                                                              AddUsageStatisticsInfoId,
                                                                              AddCommandId,
                                                                              AddAutomationId,
                                                                              AddDataContext,
                                                                              AddUserControl,
                                                                              
                                                                          };
            /// <summary>
            /// Continue means the adder did not identify the element, Break means the element was
            /// identified and the walk moves to its parent, and BreakTotally ends the path.
            /// </summary>
            private enum Continuation {
                Continue, Break, BreakTotally
            }

            /// <summary>
            /// An element with a user-statistics id from EventsListener is taken as fully
            /// identifying, so its '#' marker ends the path.
            /// </summary>
            private static Continuation AddUserStatisticsId(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var ui = dp as UIElement;
                if (ui != null) {

                    string userStatisticsId = EventsListener.GetUserStatisticsId(ui);
                    if (!string.IsNullOrEmpty(userStatisticsId)) {
                        sbPath.Append('#');
                        sbPath.Append(userStatisticsId);
                        continuation = Continuation.BreakTotally;
                    }
                }
                return continuation;

            }
            /// <summary>
            /// Takes object rather than DependencyObject so AddCommandId can pass a command; any
            /// IUsageStatisticsInfo gives a '~' marker and ends the path.
            /// </summary>
            private static Continuation AddUsageStatisticsInfoId(object source, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var info = source as IUsageStatisticsInfo;
                if (info != null) {
                    sbPath.Append("~");
                    sbPath.Append(info.UsageStatisticsId);
                    continuation = Continuation.BreakTotally;
                }
                return continuation;

            }

            /// <summary>
            /// Only commands that implement IUsageStatisticsInfo add anything; other commands leave
            /// the element to the later adders.
            /// </summary>
            private static Continuation AddCommandId(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var cs = dp as ICommandSource;
                if (cs != null && cs.Command != null) {
                    continuation = AddUsageStatisticsInfoId(cs.Command, sbPath);
                }
                return continuation;
            }

            /// <summary>
            /// An automation id identifies this element but not its context, so it returns Break
            /// and the walk continues with the parent.
            /// </summary>
            private static Continuation AddAutomationId(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var autoId = AutomationProperties.GetAutomationId(dp);
                if (!string.IsNullOrEmpty(autoId)) {
                    sbPath.Append("*");
                    sbPath.Append(autoId);
                    continuation = Continuation.Break;
                }
                return continuation;
            }

            private static Continuation AddName(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var fe = dp as Control;
                if (fe != null && !string.IsNullOrEmpty(fe.Name)) {
                    sbPath.Append(':');
                    sbPath.Append(fe.Name);
                    continuation = Continuation.Break;
                }
                return continuation;
            }

            /// <summary>
            /// Looks up the exact runtime type, so a class derived from Button is printed by its
            /// own name rather than as B.
            /// </summary>
            private static Continuation AddType(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Break;

                sbPath.Append('!');
                var type = dp.GetType();
                if (shortType.ContainsKey(type)) {
                    sbPath.Append(shortType[type]);
                }
                else {
                    sbPath.Append(type.Name);
                }

                return continuation;
            }

            /// <summary>
            /// An enum DataContext on a ListBoxItem is printed as '$', type name, '.', member name,
            /// for example $DayOfWeek.Monday, and ends the path; an undefined value gets no member
            /// name because Enum.GetName returns null.
            /// </summary>
            private static Continuation AddDataContext(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var lbitem = dp as ListBoxItem;
                if (lbitem != null && lbitem.DataContext != null) {
                    if (lbitem.DataContext.GetType() == typeof(Enum) || lbitem.DataContext.GetType().IsSubclassOf(typeof(Enum))) {
                        sbPath.Append('$');
                        sbPath.Append(lbitem.DataContext.GetType().Name);
                        sbPath.Append('.');
                        sbPath.Append(Enum.GetName(lbitem.DataContext.GetType(), lbitem.DataContext));
                        continuation = Continuation.BreakTotally;

                    }
                    else {
                        // Other data contexts only add the selected index, and because that
                        // returns Continue, AddUserControl still runs on the item.
                        continuation = AddSelectedItem(dp, sbPath);
                    }

                }

                return continuation;

            }

            private static Continuation AddSelectedItem(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var lbi = dp as ListBoxItem;
                if (lbi != null && lbi.DataContext != null) {

                    // Searches ancestors for the nearest Selector that has a selection, skipping
                    // ones with SelectedIndex -1; the index printed is the selector's current
                    // selection, not necessarily this item's position.
                    for (var par = GetParent(dp); par != null; par = GetParent(par)) {
                        var sel = par as Selector;
                        if (sel != null && sel.SelectedIndex != -1) {
                            sbPath.Append('&');
                            sbPath.Append(sel.SelectedIndex);
                            continuation = Continuation.Continue;
                            break;
                        }
                    }
                }
                return continuation;
            }

            /// <summary>
            /// Reaching a UserControl prints its type and ends the path, so the walk never climbs
            /// past a UserControl.
            /// </summary>
            private static Continuation AddUserControl(DependencyObject dp, StringBuilder sbPath) {
                var continuation = Continuation.Continue;
                var uc = dp as UserControl;
                if (uc != null) {
                    AddType(dp, sbPath);
                    continuation = Continuation.BreakTotally;

                }
                return continuation;
            }

            private static DependencyObject GetParent(DependencyObject dpobj) {
                // Logical parent first; elements with none, such as parts created by a template,
                // fall back to the visual parent.
                DependencyObject parent = LogicalTreeHelper.GetParent(dpobj);
                if (parent == null) {
                    parent = VisualTreeHelper.GetParent(dpobj);
                }
                return parent;
            }

            /// <summary>
            /// Example: a Button with automation id Ok inside a Grid inside a UserControl of type
            /// MyView, with no other ids set, gives *Ok from the Button, nothing from the Grid and
            /// !MyView from the UserControl, so the path is *Ok!MyView.
            /// </summary>
            private static StringBuilder GetVisualPath(DependencyObject v, int deepness) {
                StringBuilder sbPath = new StringBuilder();
                DependencyObject current = v;
                int count = 0;
                // A null start, for example an OriginalSource that is not a DependencyObject,
                // leaves the path empty.
                while (current != null) {
                    var continuation = Continuation.Continue;
                    foreach (var func in addFuncs) {
                        continuation = func(current, sbPath);
                        if (continuation != Continuation.Continue)
                            break;
                    }
                    if (continuation == Continuation.BreakTotally)
                        break;

                    // Elements no adder recognized are typed only at the start and at the root, so
                    // intermediate containers add nothing.
                    if (continuation == Continuation.Continue)
                        if ((count == 0) || (GetParent(current) == null))
                            AddType(current, sbPath);

                    // With deepness 100, at most 101 elements are examined before the walk stops.
                    if (++count > deepness)
                        break;
                    current = GetParent(current);
                }
                return sbPath;
            }

            private static Dictionary<Type, string> shortType = InitializeShortTypes();
            private RoutedEventArgs evt;

            private static Dictionary<Type, string> InitializeShortTypes() {
                Dictionary<Type, string> shortType = new Dictionary<Type, string>();
                shortType.Add(typeof(Button), "B");
                shortType.Add(typeof(Border), "Bo");
                shortType.Add(typeof(StackPanel), "s");
                shortType.Add(typeof(AdornerDecorator), "AD");
                shortType.Add(typeof(ContentPresenter), "CP");
                shortType.Add(typeof(RadioButton), "RB");
                shortType.Add(typeof(CheckBox), "ChB");
                shortType.Add(typeof(ComboBox), "CB");
                shortType.Add(typeof(ComboBoxItem), "CBI");
                shortType.Add(typeof(TabControl), "TC");
                shortType.Add(typeof(ListBox), "LB");
                shortType.Add(typeof(ListBoxItem), "LBI");
                shortType.Add(typeof(Window), "W");
                shortType.Add(typeof(WindowHeader), "WH");
                shortType.Add(typeof(Grid), "G");
                shortType.Add(typeof(DockPanel), "DP");
                shortType.Add(typeof(ScrollViewer), "SV");
                shortType.Add(typeof(ScrollContentPresenter), "SCP");
                shortType.Add(typeof(ScrollBar), "SB");
                shortType.Add(typeof(TextBox), "TB");
                shortType.Add(typeof(TextBlock), "TBl");
                shortType.Add(typeof(Thumb), "Th");
                shortType.Add(typeof(ToggleButton), "ToB");
                shortType.Add(typeof(ItemsPresenter), "IP");
                shortType.Add(typeof(Dialogs.MessageBoxDlg), "MBD");
                shortType.Add(typeof(MessageBox), "MB");
                shortType.Add(typeof(Decorator), "D");
                shortType.Add(typeof(Popup), "P");
                shortType.Add(typeof(VirtualizingStackPanel), "VSP");
                shortType.Add(typeof(VirtualizingPanel), "VP");
                shortType.Add(typeof(PixelSnapper), "PS");
                shortType.Add(typeof(NoClipContentPresenter), "NCCP");



                return shortType;
            }

            private static void ReplaceInvalidCharacters(StringBuilder sb) {
                // Keeps the path on one line and free of semicolons, whatever names or ids it
                // copied in.
                sb.Replace('\n', '-');
                sb.Replace('\r', '-');
                sb.Replace('\t', '-');
                sb.Replace(';', ',');

            }

            public UIEventId Print(out StringBuilder uiObject) {
                uiObject = GetVisualPath(evt.OriginalSource as DependencyObject, 100);
                ReplaceInvalidCharacters(uiObject);
                var evtId = UIEventId.Unknown;
                try {
                    // Maps the routed event name to a UIEventId member of the same name,
                    // case-sensitively; any failure, including a null RoutedEvent, leaves Unknown.
                    evtId = (UIEventId)Enum.Parse(typeof(UIEventId), evt.RoutedEvent.Name);
                }
                catch (Exception) {

                }

                return evtId;

            }

            /// <summary>
            /// Runs the full Print and keeps only the path, dropping the event id.
            /// </summary>
            public override string ToString() {
                StringBuilder builder;
                Print(out builder);

                return builder.ToString();
            }
        }

        public UIEventId Print(object sender, RoutedEventArgs evt, out StringBuilder eventData) {
            // A new EventInformation per call, so nothing carries over between events.
            var evtInfo = new EventInformation(evt);
            return evtInfo.Print(out eventData);
        }
    }
}
