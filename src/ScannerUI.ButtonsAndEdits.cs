/*
 * Handles the scanner screen's toolbar buttons, check items and grid editors, sending most
 * commands to Action_OnGrid with a row scope (selected, current or all) and reports to JobReport,
 * SqlReport or a summary options dialog. Each job row in tblScanJob holds a processing list in
 * colJobProcessing, and the DataSet_* handlers add to or remove from that list, either by job id
 * or by grid scope. Edits to an SQL's name or user comments are checked, then sent to the
 * controller as a ScanSQL_Update on the selected group, which is reduced to one job copy. The
 * change is written back to tblSqls only when the controller returns a non-null result; otherwise
 * the edit is cancelled. A timer animates the busy progress bar, and the public status bar methods
 * forward to the shared StatusBar.
 */
namespace Quest.Tuning.Oracle.Scanner
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Quest.Tuning.Common;
    using Quest.Tuning.Common.Business;
    using Quest.Tuning.Common.Foundation;
    using Quest.Tuning.MessageBox;
    using Quest.Tuning.Oracle.Common;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class ScannerUI : BaseUserControl
    {
        private void btnBMFSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Action_OnGrid(TAction.CreateBMF, TActionScope.Selected);
        }

        private void btnOpenJobInSQLInspector_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When the helper returns true, the click is dropped; otherwise the action runs on the
            // focused row only (TActionScope.Current).
            if (GridMultiSelectBehavior.WarningSingleOnly(this.grdViewScanJob, GridMultiSelectBehavior.WarningType.TooMany))
            {
                return;
            }
            this.Action_OnGrid(TAction.OpenJobInInspector, TActionScope.Current);
        }

        private void btnScannedSQLReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same single-row guard as the inspector button; the report then needs at least one
            // SQL among the selected jobs, and an error is shown instead when none is found.
            if (GridMultiSelectBehavior.WarningSingleOnly(this.grdViewScanJob, GridMultiSelectBehavior.WarningType.TooMany))
            {
                return;
            }
            if (IsContainSQLs(TActionScope.Selected, false))
            {
                this.JobReport();
            }
            else
            {
                ShowMessage.Error(rcScannerUI.Error_NoSQLForGenerateReport);
            }
        }

        private void btnSummaryReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The summary covers every job (TActionScope.All), so it only needs the grid to have
            // data rows. Cancelling the options dialog returns without any message, and an empty
            // grid shows the no-job error.
            if (this.grdViewScanJob.DataRowCount > 0)
            {
                using (frmScannedGroupReportOption option = new frmScannedGroupReportOption())
                {
                    if (option.ShowDialog(this) == DialogResult.OK)
                    {
                        this.Action_OnGrid(TAction.GenerateGroupSummaryReport, TActionScope.All);
                    }
                    return;
                }
            }
            ShowMessage.Error(rcScannerUI.Error_NoJobForGenerateReport);
        }

        private void btnScanMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Action_OnGrid(TAction.ScanJob, TActionScope.Selected);
        }

        private void btnShowCaption_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The sender is assumed to be a BarCheckItem; the loops change every link of every
            // item in its bar manager, not only this toolbar.
            BarCheckItem btnItem = sender as BarCheckItem;
            if (btnItem.Checked)
            {
                // Checked: every link is switched to caption-plus-glyph, including links that have
                // no image.
                for (int i = 0; i < btnItem.Manager.Items.Count; i++)
                {
                    for (int j = 0; j < btnItem.Manager.Items[i].Links.Count; j++)
                    {
                        btnItem.Manager.Items[i].Links[j].UserPaintStyle = BarItemPaintStyle.CaptionGlyph;
                    }
                }
            }
            else
            {
                // Unchecked: only links that have an image (ImageIndex >= 0) go back to Standard,
                // so caption-only items keep their text and never end up blank.
                for (int k = 0; k < btnItem.Manager.Items.Count; k++)
                {
                    for (int m = 0; m < btnItem.Manager.Items[k].Links.Count; m++)
                    {
                        if (btnItem.Manager.Items[k].Links[m].ImageIndex >= 0)
                        {
                            btnItem.Manager.Items[k].Links[m].UserPaintStyle = BarItemPaintStyle.Standard;
                        }
                    }
                }
            }
            // Runs after either branch, so the stored setting always matches the final Checked
            // value.
            TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnItem, btnItem.Checked);
        }

        private void btnIndexCurrentAtToolBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Action_OnGrid(TAction.SendJobToUIA, TActionScope.Selected);
        }

        private void btnAIMCurrentAtToolBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Action_OnGrid(TAction.SendJobToAIM, TActionScope.Selected);
        }

        private void btnSQLReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SqlReport(TActionScope.Selected);
        }

        private void chkSQLListClassification_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Grouping is applied only when the item becomes checked; CheckButtonStatus runs in
            // both cases so it can update the related check items.
            if (this.chkSQLListClassification.Checked)
            {
                this.GridColumnGroup(this.grdViewSQLList, this.grdcolSQLClassification.AbsoluteIndex, this.chkSQLListClassification.Checked);
            }
            this.CheckButtonStatus(TSQLListGroupColumn.Classification);
        }

        private void chkSQLListPosition_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.chkSQLListPosition.Checked)
            {
                this.GridColumnGroup(this.grdViewSQLList, this.grdcolSQLClassification.AbsoluteIndex, !this.chkSQLListPosition.Checked);
            }
            // CheckButtonStatus receives TSQLListGroupColumn.ID for this item, whether it is
            // checked or not.
            this.CheckButtonStatus(TSQLListGroupColumn.ID);
        }

        private void btnSQLShowCaption_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem btnItem = sender as BarCheckItem;
            if (btnItem.Checked)
            {
                // The outer loop stops at the first manager item that is either of the two
                // SQL-list grouping check items. Items at or after that point keep their current
                // style, so the order of items in the manager decides which links gain captions.
                for (int i = 0; i < btnItem.Manager.Items.Count; i++)
                {
                    if ((btnItem.Manager.Items[i] == this.chkSQLListClassification) || (btnItem.Manager.Items[i] == this.chkSQLListPosition))
                    {
                        break;
                    }
                    for (int j = 0; j < btnItem.Manager.Items[i].Links.Count; j++)
                    {
                        btnItem.Manager.Items[i].Links[j].UserPaintStyle = BarItemPaintStyle.CaptionGlyph;
                    }
                }
            }
            else
            {
                // Unlike the checked branch, the uncheck branch walks every item with no stop, and
                // resets each link that has an image.
                for (int k = 0; k < btnItem.Manager.Items.Count; k++)
                {
                    for (int m = 0; m < btnItem.Manager.Items[k].Links.Count; m++)
                    {
                        if (btnItem.Manager.Items[k].Links[m].ImageIndex >= 0)
                        {
                            btnItem.Manager.Items[k].Links[m].UserPaintStyle = BarItemPaintStyle.Standard;
                        }
                    }
                }
            }
            TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnItem, btnItem.Checked);
        }

        private void tlwSQLInfo_VisibleChanged(object sender, EventArgs e)
        {
            // The check reads this control's own Visible property, not the sender's. The HTML SQL
            // info is rebuilt each time the event fires while the control is shown.
            if (base.Visible)
            {
                this.htmlSQLInfo.GenerateHtmlSQLInfo();
            }
        }

        private void pumOptimizeWithDefault_Popup(object sender, EventArgs e)
        {
        }

        private void timerWorking_Tick(object sender, EventArgs e)
        {
            // The editor starts with no value, so it is seeded with 0 before the unboxing cast
            // below.
            if (this.prbWorking.EditValue == null)
            {
                this.prbWorking.EditValue = 0;
            }
            int progress = (int)this.prbWorking.EditValue;
            // The value rises by 5 on each tick and wraps around. For example, 95 becomes 100; on
            // the next tick 100 resets to 0 and is written as 5. After the first tick the bar
            // therefore cycles through 5..100 and never shows 0.
            if (progress == 100)
            {
                progress = 0;
            }
            this.prbWorking.EditValue = progress + 5;
            this.repositoryItemProgressBar_Working.ProgressViewStyle = ProgressViewStyle.Broken;
        }

        private TListOfJobProcessing GetCurrentJobProcess(int JobID)
        {
            TListOfJobProcessing processings;
            // A missing row, or one that is Deleted or Detached, yields a new empty list instead
            // of null, so callers can enumerate the result without a null check.
            DataRow row = this.FindJob(JobID);
            if ((row != null) && (row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached))
            {
                processings = (TListOfJobProcessing)row[this.colJobProcessing];
            }
            else
            {
                processings = new TListOfJobProcessing();
            }
            return processings;
        }

        private void DataSet_AddJobProgress_JobID(object aJobID, TListOfJobProcessing aJobProcess)
        {
            int id = (int)aJobID;
            // Does nothing when the grid or table is not set up yet, or when the job id has no
            // row.
            if ((this.grdScanJobs != null) && (this.tblScanJob != null))
            {
                DataRow row = this.FindJob(id);
                if (row == null)
                {
                    return;
                }
                // A cell holding DBNull is left as it is, so progress is recorded only for jobs
                // whose processing list already exists. Add returns the list that is stored back
                // into the cell.
                if (row[this.colJobProcessing] != DBNull.Value)
                {
                    row[this.colJobProcessing] = ((TListOfJobProcessing)row[this.colJobProcessing]).Add(aJobProcess);
                }
            }
        }

        private void DataSet_RemoveAllJobProgress_JobID(object aJobID, TListOfJobProcessing aJobProcess)
        {
            // The null check on aJobID comes before the unboxing cast, so a null id is ignored
            // here. The Add handler casts before its guard.
            if (((this.grdViewScanJob != null) && (this.tblScanJob != null)) && (aJobID != null))
            {
                int id = (int)aJobID;
                DataRow row = this.FindJob(id);
                // Deleted and Detached rows are skipped because reading their column values
                // throws.
                if ((row != null) && (row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached))
                {
                    if (row[this.colJobProcessing] != DBNull.Value)
                    {
                        ((TListOfJobProcessing)row[this.colJobProcessing]).RemoveAll(aJobProcess);
                    }
                }
            }
        }

        private void DataSet_RemoveJobProgress_Scope(object aScope, TListOfJobProcessing aJobProcess)
        {
            // aScope must be a boxed TActionScope; the rows are taken from the job grid for that
            // scope, with GetCurrentRowJob supplying the focused row.
            TActionScope scope = (TActionScope)aScope;
            if ((this.grdViewScanJob != null) && (this.tblScanJob != null))
            {
                foreach (DataRow row in GridMultiSelectBehavior.GetRows<DataRow>(this.grdViewScanJob, scope, new GridMultiSelectBehavior.GetCurrentRow<DataRow>(this.GetCurrentRowJob)))
                {
                    // Same row guards as the by-id handler. This variant calls Remove on each
                    // matching row's list, while the next handler calls RemoveAll.
                    if (((row != null) && (row.RowState != DataRowState.Deleted)) && ((row.RowState != DataRowState.Detached) && (row[this.colJobProcessing] != DBNull.Value)))
                    {
                        ((TListOfJobProcessing)row[this.colJobProcessing]).Remove(aJobProcess);
                    }
                }
            }
        }

        private void DataSet_RemoveAllJobProgress_Scope(object aScope, TListOfJobProcessing aJobProcess)
        {
            TActionScope scope = (TActionScope)aScope;
            if ((this.grdViewScanJob != null) && (this.tblScanJob != null))
            {
                // Same row walk and guards as the Scope handler above, but RemoveAll is called on
                // each list.
                foreach (DataRow row in GridMultiSelectBehavior.GetRows<DataRow>(this.grdViewScanJob, scope, new GridMultiSelectBehavior.GetCurrentRow<DataRow>(this.GetCurrentRowJob)))
                {
                    if (((row != null) && (row.RowState != DataRowState.Deleted)) && ((row.RowState != DataRowState.Detached) && (row[this.colJobProcessing] != DBNull.Value)))
                    {
                        ((TListOfJobProcessing)row[this.colJobProcessing]).RemoveAll(aJobProcess);
                    }
                }
            }
        }

        private void repositoryItemTextEdit_SQLName_EditValueChanged(object sender, EventArgs e)
        {
        }

        private void repositoryItemMemoExEdit_SQLUserComments_EditValueChanging(object sender, ChangingEventArgs e)
        {
        }

        private void repositoryItemTextEdit_SQLName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Runs only while a real data row is focused. With a negative handle (for example a
            // group row), the edit goes ahead without any checks.
            if ((this.grdViewSQLList.FocusedRowHandle >= 0) && (this.grdViewSQLList.GetRow(this.grdViewSQLList.FocusedRowHandle) != null))
            {
                DataRow currentRow = this.grdViewSQLList.GetDataRow(this.grdViewSQLList.FocusedRowHandle);
                TextEdit nameEditor = sender as TextEdit;

                // When no SQL copy exists for FPrevCurrentSQLID, none of the checks below run and
                // the edit is accepted without being sent to the controller.
                if (this.GetCopyOfScanSQL(this.FPrevCurrentSQLID) != null)
                {
                    // Blank or whitespace-only names are rejected; the trimmed text is used only
                    // for this test.
                    if (string.IsNullOrEmpty(nameEditor.Text.Trim()))
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Names must be unique across all rows of tblSqls, not only the current job's.
                    // The match is an exact, case-sensitive comparison of the untrimmed text, and
                    // the row being edited is skipped by comparing SQL ids as strings.
                    for (int i = 0; i < this.tblSqls.Rows.Count; i++)
                    {
                        if ((this.tblSqls.Rows[i][this.colSQLID].ToString() != currentRow[this.colSQLID].ToString()) &&
                            (this.tblSqls.Rows[i][this.colSQLName].ToString() == nameEditor.Text))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }

                    // -1 marks "no current job" or "no current SQL"; the edit is cancelled in
                    // either case.
                    if ((this.FCurrentJobID != -1) && (this.FPrevCurrentSQLID != -1))
                    {
                        bool isConcurrentActionError = false;
                        bool isDuplicateAction = false;
                        // Only the concurrent-action flag is read afterwards; the duplicate-action
                        // flag is ignored.
                        this.IsActionAllowed(TAction.ChangeUserComment, this.FCurrentJobID, ref isConcurrentActionError, ref isDuplicateAction);
                        if (isConcurrentActionError)
                        {
                            e.Cancel = true;
                        }
                        else if (base.ExecuteInController != null)
                        {
                            // The update goes out as the selected group holding a single job: a
                            // job copy that carries only this SQL copy with its new name. The
                            // group's ScanJobs collection is cleared first.
                            Group group = (Group)this.ucGroupList.SelectedGroup;

                            var existingSQL = this.GetCopyOfScanSQL(this.FPrevCurrentSQLID);
                            existingSQL.SQLName = nameEditor.Text;

                            var jobID = this.FCurrentJobID;
                            ScanJob job = this.GetCopyOfScanJob(jobID);
                            job.JobID = jobID;
                            job.SQLs.Add(existingSQL);

                            group.ScanJobs.Clear();
                            group.ScanJobs.Add(job.JobID, job);

                            try
                            {
                                // The local row is changed only after the controller returns a
                                // non-null result; a null result or an exception cancels the
                                // editor change, so the grid keeps the old name.
                                if (base.ExecuteInController.Invoke(TScannerUIActions.ScanSQL_Update, group) != null)
                                {
                                    FindSQL(currentRow[this.colSQLID])[this.colSQLName] = nameEditor.Text;
                                    this.grdViewSQLList.RefreshData();
                                }
                                else
                                {
                                    e.Cancel = true;
                                }
                            }
                            catch (Exception error)
                            {
                                ShowMessage.Error(error.Message);
                                e.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void repositoryItemMemoExEdit_UserComments_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if ((this.grdViewSQLList.FocusedRowHandle >= 0) && (this.grdViewSQLList.GetRow(this.grdViewSQLList.FocusedRowHandle) != null))
            {
                DataRow currentRow = this.grdViewSQLList.GetDataRow(this.grdViewSQLList.FocusedRowHandle);
                // Follows the same path as the name edit, but has no blank-value or uniqueness
                // check, and it writes e.NewValue instead of the editor text.
                if ((this.FCurrentJobID != -1) && (this.FPrevCurrentSQLID != -1))
                {
                    bool isConcurrentActionError = false;
                    bool isDuplicateAction = false;
                    this.IsActionAllowed(TAction.ChangeUserComment, this.FCurrentJobID, ref isConcurrentActionError, ref isDuplicateAction);
                    if (isConcurrentActionError)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (base.ExecuteInController != null)
                    {
                        Group group = (Group)this.ucGroupList.SelectedGroup;

                        var existingSQL = this.GetCopyOfScanSQL(this.FPrevCurrentSQLID);
                        // e.NewValue is converted with ToString, so a null new value throws here,
                        // before the try block.
                        existingSQL.UserComments = e.NewValue.ToString();

                        var jobID = this.FCurrentJobID;
                        ScanJob job = this.GetCopyOfScanJob(jobID);
                        job.JobID = jobID;
                        job.SQLs.Add(existingSQL);

                        group.ScanJobs.Clear();
                        group.ScanJobs.Add(job.JobID, job);

                        try
                        {
                            if (base.ExecuteInController.Invoke(TScannerUIActions.ScanSQL_Update, group) != null)
                            {
                                // FindSQL looks the row up again by id and could return null; the
                                // stored cell gets the raw new value, not its string form.
                                FindSQL(currentRow[this.colSQLID])[this.colUserComments] = e.NewValue;
                                this.grdViewSQLList.RefreshData();
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                        catch (Exception error)
                        {
                            ShowMessage.Error(error.Message);
                            e.Cancel = true;
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void repositoryItemLookUpEdit_ParsingSchema_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Buttons are matched by their ToString text, so only the editor's first button opens
            // the schema popup.
            if (e.Button.ToString() == this.repositoryItemLookUpEdit_ParsingSchema.Buttons[0].ToString())
            {
                this.ShowSchemaPopup();
            }
        }

        /// <summary>
        /// Linear scan of tblScanJob. object.Equals needs the boxed types to match, so a boxed long
        /// 5 does not find a job whose id is stored as int 5.
        /// </summary>
        private DataRow FindJob(object id)
        {
            foreach (DataRow row in this.tblScanJob.Rows)
            {
                if (object.Equals(row[this.colJobID], id))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Same linear, type-sensitive lookup as FindJob, run over tblSqls by colSQLID; it returns
        /// null when no row matches.
        /// </summary>
        private DataRow FindSQL(object id)
        {
            foreach (DataRow row in this.tblSqls.Rows)
            {
                if (object.Equals(row[this.colSQLID], id))
                {
                    return row;
                }
            }
            return null;
        }

        private void btnReport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The combined report button runs the scanned-SQL report when that button is enabled
            // and the group summary report otherwise, passing on the same event arguments.
            if (this.btnScannedReport.Enabled)
            {
                this.btnScannedSQLReport_ItemClick(sender, e);
            }
            else
            {
                this.btnSummaryReport_ItemClick(sender, e);
            }
        }

        public void StartStatusBar(PanelControl aPanel)
        {
            // The three public methods forward directly to the shared StatusBar; aPanel is the
            // panel the bar is shown on.
            StatusBar.On(aPanel);
        }

        public void SetProgressbarVisible(bool aVisible)
        {
            StatusBar.SetProgressbarVisible(aVisible);
        }

        public void SetDisplayText(TStatusBarID Label, string value)
        {
            StatusBar.SetDisplayText(Label, value);
        }
    }
}
