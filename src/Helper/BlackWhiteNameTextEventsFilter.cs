/*
 * Routed-event filter that decides by event name, passing RoutedEvent.Name to the string-based
 * Allow check of its base class.
 */
using System.Windows;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper
{
  internal class BlackWhiteNameTextEventsFilter : BlackWhiteStringFilter, IEventsFilter
  {
    public bool Allow(RoutedEvent e)
    {
      return base.Allow(e.Name);
    }

    public bool Allow(object sender, RoutedEventArgs e)
    {
      // The sender is ignored; only the routed event carried by the arguments counts.
      return Allow(e.RoutedEvent);
    }

    public IEventsFilter Clone()
    {
      // The copy receives this filter's Whitelist and Blacklist through the base AddToWhitelist
      // and AddToBlacklist methods.
      var result = new BlackWhiteNameTextEventsFilter();
      result.AddToWhitelist(base.Whitelist);
      result.AddToBlacklist(base.Blacklist);
      return result;
    }
  }
}
