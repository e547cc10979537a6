/*
 * Relays a dialog control's transaction callbacks to subscribers as plain events. Pre- and
 * post-actions are raised only for form initialization and update; rollback and commit are raised
 * every time, with this object as sender.
 */
using System;
using update4u.SPS.DataLayer.Transaction;
using update4u.SPS.WebUI.Components.Controls.Dialogs;

namespace Valnonex.UEMConsole.WebUI {
    /// <summary>
    /// The events' delegate fields are serialized with the instance, so subscribers' targets must
    /// be serializable too.
    /// </summary>
    [Serializable]
    public class ProjectCustomData : ICustomData {

        public event EventHandler PreActionsEvent;
        public event EventHandler PostActionsEvent;
        public event EventHandler RollbackEvent;
        public event EventHandler CommitEvent;

        public void PreActions(ControlEventInfo eventInfo, SPSTransaction transaction) {

            // Any other FireEvent value matches no case, so nothing is raised.
            switch (eventInfo.FireEvent) {
                case ControlEvent.InitializeFormValues:
                case ControlEvent.Update:

                    // A null event means no handler is attached, and then the call is skipped.
                    if (PreActionsEvent != null)
                        PreActionsEvent(this, new EventArgs());

                    break;
            }
        }

        public void PostActions(ControlEventInfo eventInfo, SPSTransaction transaction) {

            switch (eventInfo.FireEvent) {
                case ControlEvent.InitializeFormValues:
                case ControlEvent.Update:

                    if (PostActionsEvent != null)
                        PostActionsEvent(this, new EventArgs());

                    break;
            }
        }

        /// <summary>
        /// Unlike the pre- and post-action methods, this ignores eventInfo entirely.
        /// </summary>
        public void OnRollback(ControlEventInfo eventInfo) {
            if (RollbackEvent != null)
                RollbackEvent(this, new EventArgs());
        }

        public void OnCommit(ControlEventInfo eventInfo) {
            if (CommitEvent != null)
                CommitEvent(this, new EventArgs());
        }
    }
}
