// Stand-in for the platform's web UI host (update4u.SPS.WebUI dialogs and the data layer
// transaction), which cannot be had here. DialogHost.Run calls a dialog's custom data the way the
// host does around one dialog event: PreActions, the dialog's own work inside a transaction, then
// OnCommit or, when the work fails, OnRollback, and PostActions after a commit.
using System;
using update4u.SPS.DataLayer.Transaction;

namespace update4u.SPS.DataLayer.Transaction
{
    public class SPSTransaction
    {
        public bool Committed { get; private set; }
        public bool RolledBack { get; private set; }

        public void Commit() => Committed = true;
        public void Rollback() => RolledBack = true;
    }
}

namespace update4u.SPS.WebUI.Components.Controls.Dialogs
{
    public enum ControlEvent
    {
        InitializeFormValues,
        Update,
        Delete
    }

    public class ControlEventInfo
    {
        public ControlEventInfo(ControlEvent fireEvent) { FireEvent = fireEvent; }

        public ControlEvent FireEvent { get; }
    }

    public interface ICustomData
    {
        void PreActions(ControlEventInfo eventInfo, SPSTransaction transaction);
        void PostActions(ControlEventInfo eventInfo, SPSTransaction transaction);
        void OnRollback(ControlEventInfo eventInfo);
        void OnCommit(ControlEventInfo eventInfo);
    }

    public static class DialogHost
    {
        public static SPSTransaction Run(ICustomData customData, ControlEvent fireEvent, Action<SPSTransaction> work)
        {
            var eventInfo = new ControlEventInfo(fireEvent);
            var transaction = new SPSTransaction();
            customData.PreActions(eventInfo, transaction);
            try
            {
                work?.Invoke(transaction);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                customData.OnRollback(eventInfo);
                throw;
            }
            customData.OnCommit(eventInfo);
            customData.PostActions(eventInfo, transaction);
            return transaction;
        }
    }
}
