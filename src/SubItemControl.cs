/*
 * Declares the handler delegates for value-changed and sub-item events, together with the
 * event-argument classes those delegates use.
 */
using System;
using System.Windows.Forms;

namespace NORVOLIO.GUIComponents
{
    public delegate void ValueChangedEventHandler(object Sender);

    public delegate void SubItemEndEditingEventHandler(Object sender, SubItemEndEditingEventArgs e);
    public delegate void SubItemEventHandler(Object sender, SubItemEventArgs e);

    /// <summary>
    /// Both argument classes hold no data, so a handler learns only which sender raised the event.
    /// </summary>
    public class SubItemEndEditingEventArgs : EventArgs
    {
    }

    public class SubItemEventArgs : EventArgs
    {
    }
}
