/*
 * Checks the order in which ProjectCustomData raises its pre, commit, post and rollback events
 * when DialogHost.Run drives it with different ControlEvent values. Observed subscribes to all
 * four events and records their names in order, so a single list shows the sequence.
 */
using System;
using System.Collections.Generic;
using update4u.SPS.WebUI.Components.Controls.Dialogs;
using Valnonex.UEMConsole.WebUI;
using Xunit;

public class ProjectCustomDataTests
{
    static (ProjectCustomData data, List<string> raised) Observed()
    {
        var data = new ProjectCustomData();
        var raised = new List<string>();
        data.PreActionsEvent += (s, e) => raised.Add("pre");
        data.PostActionsEvent += (s, e) => raised.Add("post");
        data.CommitEvent += (s, e) => raised.Add("commit");
        data.RollbackEvent += (s, e) => raised.Add("rollback");
        return (data, raised);
    }

    [Fact]
    public void Update_RaisesPreCommitAndPost()
    {
        var (data, raised) = Observed();
        // An Update whose action succeeds reports Committed and raises pre, commit, post.
        Assert.True(DialogHost.Run(data, ControlEvent.Update, t => { }).Committed);
        Assert.Equal(new[] { "pre", "commit", "post" }, raised);
    }

    [Fact]
    public void OtherEvents_RaiseOnlyCommitOrRollback()
    {
        var (data, raised) = Observed();
        DialogHost.Run(data, ControlEvent.Delete, null);
        // The list keeps growing across both runs. Delete adds only "commit", and the throwing
        // InitializeFormValues adds "pre" then "rollback" before its exception propagates.
        Assert.Throws<InvalidOperationException>(() => DialogHost.Run(data, ControlEvent.InitializeFormValues, t => throw new InvalidOperationException()));
        Assert.Equal(new[] { "commit", "pre", "rollback" }, raised);
    }
}
