using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Business.CollectUserStatistics;
using Quest.Tuning.MessageBox;
using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.ConnectionPoolWrapper;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Scanner
{
	/// <summary>
	/// Summary description for ScannerUI.
	/// </summary>
	public partial class ScannerUI : BaseUserControl
	{
		/**  Handle mouse down in grid view before editor is invoked */
		private void grdViewScanJob_MouseDown(object sender, MouseEventArgs e)
		{
			GridView view = grdViewScanJob;
			GridMultiSelectBehavior.InterceptMouseDown(sender, e, view, pumScanJobsGrid);
		}

		/// <summary>
		/// Determines whether selection changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void grdViewScanJob_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			bool isCurrentRowChanged;
			// A selection change can move the current row without raising FocusedRowChanged. When
			// that happens, the focus handler is called by hand with the same old and new handle.
			GridMultiSelectBehavior.InterceptSelectionChanged(grdViewScanJob, e, IsCurrentRowJob, out isCurrentRowChanged);
			if (isCurrentRowChanged == true)
				grdViewScanJob_FocusedRowChanged(sender, new FocusedRowChangedEventArgs(grdViewScanJob.FocusedRowHandle, grdViewScanJob.FocusedRowHandle));

			// action
			UpdateActions();
		}

		/// <summary>
		/// Handles the FocusedRowChanged event of the grdViewScanJob control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs"/> instance containing the event data.</param>
		private void grdViewScanJob_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Ticket 16078
			// Depending on the number of jobs in the datagrid this method
			// might get executed multiple times. Ticket 16078 describes
			// removing jobs that are in Deleting status but in the datasource
			// they have already been deleted, UPON A REFRESH. Simply applying
			// a refresh would allow method to be executed multiple times
			// before the job was actually deleted. After deletion the following
			// is executed:
			bool isIntercepted;
			GridMultiSelectBehavior.InterceptFocusedRowChanged(grdViewScanJob, e, out isIntercepted);
			if (isIntercepted == true)
				return;

			// Any real focus change invalidates the cached statement id. Without this, the first
			// statement of the new job could be skipped as a duplicate request.
			FPrevCurrentSQLID = -1;

			// This list holds the two deleting states. While a job is being deleted, focus changes
			// clear the views instead of loading the job's statements.
			TListOfJobProcessing listOfDeletingStates = new TListOfJobProcessing(TJobProcessing.Deleting, TJobProcessing.DeletingAll);

			if (grdViewScanJob.IsValidRowHandle(e.FocusedRowHandle) == true && !IsAnyJobInProcess(listOfDeletingStates))
			{
				if (grdViewScanJob.IsDataRow(e.FocusedRowHandle))
				{
					// Set current JobID.
					FCurrentJobID = -1;
					FActionTime.ClearAction(TScannerUIActions.SQLList_Request);
					// The job id is read only when the cell holds an int. Otherwise FCurrentJobID
					// stays -1 and the statement request for the job is disabled.
					if (grdViewScanJob.GetRowCellValue(e.FocusedRowHandle, colJobID.ColumnName) is int)
						FCurrentJobID = (int)grdViewScanJob.GetRowCellValue(e.FocusedRowHandle, this.colJobID.ColumnName);

					RefreshCurrentScanJob();	// PVCS ID: 2075  10/11/2007  Immediately display SQL list for current scan job.
					return;				// PVCS ID: 2075  10/11/2007  Immediately display SQL list for current scan job.
				}
			}
			else
			{
				FCurrentJobID = -1;
				Clear_SQLList();
				this.Clear_SQLInfo();
				htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, BlankSQLInformation);
			}
		}

		/// <summary>
		/// Handles the e.PopupMenuShowing event of the grdViewCurrJob control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
		private void grdViewScanJob_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Row-specific menu items are enabled only while a group is selected. The last
			// argument tells whether the menu was opened from the keyboard, since no mouse button
			// is held.
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumScanJobsGrid, Control.MousePosition, ucGroupList.SelectedGroup != null, Control.MouseButtons == MouseButtons.None);
		}

		/// <summary>
		/// Handles the MouseMove event of the grdViewScanJob control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
		private void grdViewScanJob_MouseMove(object sender, MouseEventArgs e)
		{
			GridView view = sender as GridView;
			GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
			if (hitInfo.InRow == false)
				return;

			if (hitInfo.Column == null)
				return;

			DataRow row = view.GetDataRow(hitInfo.RowHandle);
			if (row == null)
				return;

			if (hitInfo.Column.Name == grdcolJobType.Name)
			{
				// The hint is hidden only when the pointer enters a different row, so moving
				// within one row does not make the tooltip flicker.
				if (hitInfo.RowHandle != PreMouseHoverRowHandle)
				{
					toolTip.HideHint();
					PreMouseHoverRowHandle = hitInfo.RowHandle;
				}
				String strTooltipText = String.Empty;
				TCommonScanJobSubType scanJobSubType = (TCommonScanJobSubType)((short)row[colJobSubType]);
				TCommonScanJobType scanJobType = (TCommonScanJobType)row[colJobType];
				switch (scanJobType)
				{
					case TCommonScanJobType.SQLText_SchemaConnection:
						strTooltipText = TCommonScanJobSubType_ToString.Text(scanJobSubType);
						toolTip.ShowHint(strTooltipText);
						break;
					case TCommonScanJobType.SQLText_ProfileConnection:
						strTooltipText = TCommonScanJobSubType_ToString.Text(scanJobSubType);
						toolTip.ShowHint(strTooltipText);
						break;
					case TCommonScanJobType.BaselineID:
						strTooltipText = TCommonScanJobType_ToString.Text(scanJobType);
						toolTip.ShowHint(strTooltipText);
						break;
					default:
						break;
				}
				return;
			}

			if (hitInfo.Column.Name == grdcolNote.Name)
			{
				if (hitInfo.RowHandle != PreMouseHoverRowHandle)
				{
					toolTip.HideHint();
					PreMouseHoverRowHandle = hitInfo.RowHandle;
				}
				String strTooltipText = String.Empty;
				TScanJobStatus jobStatus = (TScanJobStatus)((short)row[colStatus]);
				// Only statuses from the start up to LoadingSQLs show a note hint, except None and
				// Aborting.
				if (jobStatus != TScanJobStatus.None &&
					jobStatus != TScanJobStatus.Aborting &&
					jobStatus <= TScanJobStatus.LoadingSQLs)
					strTooltipText = TScanJobStatus_ToString.Text(jobStatus);
				if (strTooltipText != String.Empty)
					toolTip.ShowHint(strTooltipText);
			}
			else
				toolTip.HideHint();
		}

		/// <summary>
		/// Gets the current row SQL.
		/// </summary>
		private DataRow GetCurrentRowSQL()
		{
			// Searches all rows, not just the selected ones, for the statement last requested. It
			// returns null when that statement is no longer listed.
			foreach (DataRow row in GridMultiSelectBehavior.GetRows<DataRow>(grdViewSQLList, TActionScope.All, new GridMultiSelectBehavior.GetCurrentRow<DataRow>(GetCurrentRowSQL)))
			{
				if (FPrevCurrentSQLID == (int)row[colSQLID])
					return row;
			}
			return null;
		}

		/// <summary>
		/// Determines whether [is current row SQL] [the specified row handle].
		/// </summary>
		/// <param name="rowHandle">The row handle.</param>
		private bool IsCurrentRowSQL(int rowHandle)
		{
			DataRow row = grdViewSQLList.GetDataRow(rowHandle);
			// Returns false for group rows and for handles with no data row.
			return ((row != null) && (row[colSQLID] != null) && (FPrevCurrentSQLID == (int)row[colSQLID]));
		}

		/// <summary>
		/// Handle mouse down in grid view before editor is invoked
		/// </summary>
		private void grdViewSQLList_MouseDown(object sender, MouseEventArgs e)
		{
			GridView view = grdViewSQLList;
			GridMultiSelectBehavior.InterceptMouseDown(sender, e, view, pumSqlGrid);
		}

		/// <summary>
		/// Determines whether selection changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The e.</param>
		private void grdViewSQLList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			bool isCurrentRowChanged;
			// A selection change can move the current row without raising FocusedRowChanged. When
			// that happens, the focus handler is called by hand with the same old and new handle.
			GridMultiSelectBehavior.InterceptSelectionChanged(grdViewSQLList, e, IsCurrentRowSQL, out isCurrentRowChanged);
			if (isCurrentRowChanged == true)
				grdViewSQLList_FocusedRowChanged(sender, new FocusedRowChangedEventArgs(grdViewSQLList.FocusedRowHandle, grdViewSQLList.FocusedRowHandle));

			// action
			UpdateActions();
		}

		/// <summary>
		/// Handles the FocusedRowChanged event of the grdViewSQLList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs"/> instance containing the event data.</param>
		private void grdViewSQLList_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			bool isIntercepted;
			GridMultiSelectBehavior.InterceptFocusedRowChanged(grdViewSQLList, e, out isIntercepted);
			if (isIntercepted == true)
				return;

			// A negative handle is either a group row or no row. Only an invalid handle clears the
			// details. A group row keeps whatever is shown.
			if (e.FocusedRowHandle < 0) // Row is no longer in view.
			{
				if (!grdViewSQLList.IsValidRowHandle(e.FocusedRowHandle))
				{
					Clear_SQLInfo();
					FPrevCurrentSQLID = -1;
					return;
				}
			}
			else if (FCurrentJobID != -1)
			{
				bool isConcurrentActionError = false;
				bool isDuplicateAction = false;
				IsActionAllowed(TAction.GetSQLInfo, FCurrentJobID, ref isConcurrentActionError, ref isDuplicateAction);
				// isConcurrentActionError is used here as a block flag. When it comes back true, the
				// details pane is blanked instead of requesting statement info.
				if (isConcurrentActionError)
				{
					this.Clear_SQLInfo();
					htmlSQLInfo.UpdateAndGenerateHtml(HTMLFilePrefix.Scanner, BlankSQLInformation);
					return;
				}
				// request SQLInfo
				Group aParamGroup = (Group)ucGroupList.SelectedGroup;
				ScanJob aScanJob = new ScanJob();
				TSQL aSQL = new TSQL();

				aSQL.SQLID = Int32.Parse(grdViewSQLList.GetRowCellValue(e.FocusedRowHandle, grdcolSQL).ToString());

				aScanJob.JobID = FCurrentJobID;
				aScanJob.SQLs.Add(aSQL);

				// The selected group is reused as the request parameter. Its job list is cleared
				// and holds just this job and statement while the call runs.
				aParamGroup.ScanJobs.Clear();
				aParamGroup.ScanJobs.Add(aScanJob.JobID, aScanJob);
				// The request goes out only when the focused statement differs from the last one
				// requested. Focusing the same statement again returns without a new request.
				// Resetting FPrevCurrentSQLID to -1 forces the next request.
				if (FPrevCurrentSQLID != aSQL.SQLID)
					FPrevCurrentSQLID = aSQL.SQLID;
				else
					return;
				if (ExecuteInController != null)
				{
					try
					{
						object oReturn = ExecuteInController(TScannerUIActions.SQL_Request, aParamGroup);
						if (oReturn != null)
							Return_SQLUpdated(oReturn);
					}
					catch (Exception ex)
					{
						ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
					}
				}
			}
		}

		/// <summary>
		/// Handles the custom drawing of a cell in the grid view.
		/// </summary>
		private void grdViewSQLList_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column == grdcolSQL && e.CellValue != null)
			{
				// The stored value is zero-based, so it is shown one-based. A value of 0 displays
				// as the first statement name.
				int sqlIndex = Int32.Parse(e.CellValue.ToString());
				e.DisplayText = string.Empty;
				e.DisplayText = String.Format(rcScannerUI.SqlName, (sqlIndex + 1).ToString());
			}
			else if (e.Column == grdcolLine && e.CellValue != null)
			{
				string lineValue = e.CellValue.ToString();
				// -1 marks an unknown position, so it is drawn as an empty cell.
				if (lineValue == "-1")
				{
					e.DisplayText = string.Empty;
				}
			}
			else if (e.Column == grdcolColumnNumber && e.CellValue != null)
			{
				string columnValue = e.CellValue.ToString();
				if (columnValue == "-1")
				{
					e.DisplayText = string.Empty;
				}
			}
			else if (e.Column == grdcolSQLClassification && e.CellValue != null)
			{
				string strvalue = e.CellValue.ToString();

				TClassificationType typeClassification = ClassificationStringToType(strvalue);
				switch (typeClassification)
				{
					case TClassificationType.Tunable:
						// The image list indexes are 0 Warnings, 1 Tuned, 2 Pending and 3 Tunable.
						// Reordering iglSQLList changes which icon each classification shows.
						e.Graphics.DrawImageUnscaled(iglSQLList.Images[3], e.Bounds.Location);
						break;

					case TClassificationType.Tuned:
						e.Graphics.DrawImageUnscaled(iglSQLList.Images[1], e.Bounds.Location);
						break;

					case TClassificationType.Warnings:
						e.Graphics.DrawImageUnscaled(iglSQLList.Images[0], e.Bounds.Location);
						break;

					case TClassificationType.Pending:
						e.Graphics.DrawImageUnscaled(iglSQLList.Images[2], e.Bounds.Location);
						break;

					case TClassificationType.NoClassificationAvailable:
					default:
						break;
				}
				e.DisplayText = string.Empty;

				// The text starts 18 pixels to the right of the icon drawn at the cell origin. The
				// icon width and this offset must stay in step.
				Rectangle r = e.Bounds;
				r.X += 18;
				r.Width -= 18;

				using (StringFormat sft = new StringFormat())
				{
					sft.LineAlignment = StringAlignment.Center;
					e.Appearance.DrawString(e.Cache, strvalue, r, sft);
				}
				e.Handled = true;
			}
			else if ((e.Column == grdcolHasConversion) && (e.CellValue != null))
			{
				// Ticket 16081 Scan: Unconverted SQL Statements Colored in Yellow
				if (e.CellValue.ToString() != rcScannerUI.True)
				{
					e.DisplayText = string.Empty;
				}
			}
		}

		/// <summary>
		/// Handles the EndGrouping event of the grdViewSQLList control.
		/// </summary>
		private void grdViewSQLList_EndGrouping(object sender, EventArgs e)
		{
			// The grouping buttons follow the grid. Any grouping by classification checks the
			// Classification button; every other state checks ID.
			if (grdcolSQLClassification.GroupIndex > -1)
			{
				CheckButtonStatus(TSQLListGroupColumn.Classification);
			}
			else
			{
				CheckButtonStatus(TSQLListGroupColumn.ID);
			}
			return;
		}

		/// <summary>
		/// Handles the e.PopupMenuShowing event of the grdViewSQLList control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs"/> instance containing the event data.</param>
		private void grdViewSQLList_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Focuses the statement grid before showing its menu, so actions run from the menu act
			// on this grid's selection.
			grdViewSQLList.Focus();
			TCommonPopupActions.GridView.ShowGridMenu(sender, e, pumSqlGrid, Control.MousePosition, false, false);
		}

		/// <summary>
		/// Maps a classification string to a sort rank. The order is Tunable 4, Tuned 3, Warnings
		/// 2, Pending 1, and anything else -1.
		/// </summary>
		private int CalculateSortScore(string typeStr)
		{
			TClassificationType type = ClassificationStringToType(typeStr);

			switch (type)
			{
				case TClassificationType.Tunable:
					return 4;

				case TClassificationType.Tuned:
					return 3;

				case TClassificationType.Warnings:
					return 2;

				case TClassificationType.Pending:
					return 1;

				case TClassificationType.NoClassificationAvailable:
				default:
					return -1;
			}
		}

		private void grdViewSQLList_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
		{
			if (e.Column == grdcolSQLClassification)
			{
				// The custom order applies only when nothing is grouped or this column is the
				// first grouping. Under any other grouping the default sort is used.
				if (grdViewSQLList.GroupedColumns.Count == 0 || grdViewSQLList.GroupedColumns[0] == grdcolSQLClassification)
				{
					DataTable myDt = tblSqls;
					// The scores come from the underlying table by list-source index, not by grid
					// row handle, so the order holds whatever the view's current sort or filter
					// is.
					int firstValue = CalculateSortScore(myDt.Rows[e.ListSourceRowIndex1][colSQLClassification].ToString());
					int secondValue = CalculateSortScore(myDt.Rows[e.ListSourceRowIndex2][colSQLClassification].ToString());

					// Equal scores leave e.Handled false, so the grid falls back to its default
					// comparison for ties.
					if (firstValue != secondValue)
					{
						if (firstValue > secondValue)
						{
							e.Handled = true;
							// A higher score counts as smaller when ascending, so ascending order
							// lists Tunable, Tuned, Warnings, Pending, then unclassified (scores
							// 4, 3, 2, 1, -1).
							if (e.SortOrder == ColumnSortOrder.Ascending)
								e.Result = -1;
							else if (e.SortOrder == ColumnSortOrder.Descending)
								e.Result = 1;
						}
						else if (firstValue < secondValue)
						{
							e.Handled = true;
							if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending)
								e.Result = 1;
							else if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending)
								e.Result = -1;
						}
					}
				}
			}
			else if (e.Column == grdColSQLName)
			{
				if (grdViewSQLList.GroupedColumns.Count == 0 || grdViewSQLList.GroupedColumns[0] == grdColSQLName)
				{
					DataTable myDt = tblSqls;
					Int32 id1 = (Int32)myDt.Rows[e.ListSourceRowIndex1][colSQLID];
					Int32 id2 = (Int32)myDt.Rows[e.ListSourceRowIndex2][colSQLID];
					// Compares the two statement ids numerically, so 2 sorts before 10, which text
					// order would not do. Math.Sign keeps the result at -1, 0 or 1.
					e.Result = Math.Sign(id1 - id2); // Uses Alpha-Numeric, changed to sorting by Id instead.
					e.Handled = true;
					return;
				}
			}
			return;
		}

		private bool ucGroupList_OnAddGroup(IGroup aGroup, ref object aReturnObject)
		{
			if (ExecuteInController != null)
			{
				aReturnObject = ExecuteInController(TScannerUIActions.ScanGroup_Add, aGroup);
				if (aReturnObject != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks if any scan or SQL retrieval activity is in progress. If no process is
		/// in progress, then add group is allowed.
		/// </summary>
		/// <returns></returns>
		private bool ucGroupList_OnCheckAllowChangeGroup()
		{
			// Here we provide a reasonable amount of checks to ensure
			// that the user does not execute multiple actions.
			TListOfJobProcessing listOfBusyStates = new TListOfJobProcessing(TJobProcessing.GettingSQLs, TJobProcessing.Deleting, TJobProcessing.DeletingAll, TJobProcessing.Scanning, TJobProcessing.WaitingForScan, TJobProcessing.Aborting, TJobProcessing.SendingToOptimize, TJobProcessing.SendingToUIAorAIM, TJobProcessing.CreatingBMF);
			// Allow change group if:
			// - Not adding a job
			// and
			// - Not processing a job
			bool allowChangeGroup = (FAddJobCounter <= 0)
									&&
									(!IsAnyJobInProcess(listOfBusyStates))
									&&
									(!FIsDeletingAllJobs);
			// ticket 16082
			if (allowChangeGroup == false)
			{
				ShowMessage.Error(rcScannerUI.Error_ChangeGroupFailed_Content, rcScannerUI.Error_ChangeGroupFailed_Header, MessageBoxButtons.OK);
			}
			return allowChangeGroup;
		}

		/// <summary>
		/// Ucs the group list_ on delete group.
		/// </summary>
		/// <param name="aGroup">A group.</param>
		/// <param name="aReturnObject">A return object.</param>
		/// <returns></returns>
		private bool ucGroupList_OnDeleteGroup(IGroup aGroup, ref object aReturnObject)
		{
			// Here we provide a reasonable amount of checks to ensure
			// that the user does not execute multiple actions.
			if (ucGroupList.SelectedGroup != null)
			{
				if (aGroup.GroupID == ucGroupList.SelectedGroup.GroupID)
				{
					TListOfJobProcessing listOfBusyStates = new TListOfJobProcessing(TJobProcessing.GettingSQLs, TJobProcessing.Deleting, TJobProcessing.DeletingAll, TJobProcessing.Scanning, TJobProcessing.WaitingForScan, TJobProcessing.Aborting, TJobProcessing.SendingToOptimize, TJobProcessing.SendingToUIAorAIM, TJobProcessing.CreatingBMF);
					// Deleting or modifying the selected group also waits for the job list to
					// finish loading. Other groups skip these checks.
					bool allowDeleteGroup = (FAddJobCounter <= 0)
											&&
											(!IsAnyJobInProcess(listOfBusyStates))
											&&
											(!FIsDeletingAllJobs)
											&&
											(!FIsGettingScanJobList);
					if (allowDeleteGroup == false)
					{
						// i18N
						ShowMessage.Error(rcScannerUI.AProcessIsUsingTheCurrentGroupPleaseWaitForTheProcessToCompleteAndThenTryAgain,
							rcScannerUI.FailedToDeleteGroup,
							MessageBoxButtons.OK);
						return false;
					}
				}
			}

			if (ExecuteInController != null)
			{
				object oReturn = ExecuteInController(TScannerUIActions.SQLs_Check, aGroup);
				// A group id in the check result means the group still holds scanned statements,
				// so deleting it needs confirmation.
				if (oReturn != null && ((Group)oReturn).GroupID != null)
				{
					if (ShowMessage.Warning(rcScannerUI.DeletingTheGroupWillRemoveAllTheScannedSQLStatementsAndTheirInformationDoYouWantToContinue, MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return false;
					}
				}
				aReturnObject = ExecuteInController(TScannerUIActions.ScanGroup_Delete, aGroup);
				if (aReturnObject != null)
				{
					if (ucGroupList.SelectedGroup != null)
					{
						if (((Group)aReturnObject).GroupID == ucGroupList.SelectedGroup.GroupID)
						{
							// Clearing the views is marshalled with Invoke, so it runs on the UI
							// thread even when the controller returns on another thread.
							Invoke(new delegate_GeneralProc(ClearAllViews));
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ucs the group list_ on modify group.
		/// </summary>
		/// <param name="aGroup">A group.</param>
		/// <param name="aReturnObject">A return object.</param>
		/// <returns></returns>
		private bool ucGroupList_OnModifyGroup(IGroup aGroup, ref object aReturnObject)
		{
			if (aGroup.ConnectionProfile != null)
			{
				if (ucGroupList.SelectedGroup != null)
				{
					if (aGroup.GroupID == ucGroupList.SelectedGroup.GroupID)
					{
						TListOfJobProcessing listOfBusyStates = new TListOfJobProcessing(TJobProcessing.GettingSQLs, TJobProcessing.Deleting, TJobProcessing.DeletingAll, TJobProcessing.Scanning, TJobProcessing.WaitingForScan, TJobProcessing.Aborting, TJobProcessing.SendingToOptimize, TJobProcessing.SendingToUIAorAIM, TJobProcessing.CreatingBMF);
						bool allowChangeGroup = (FAddJobCounter <= 0)
												&&
												(!IsAnyJobInProcess(listOfBusyStates))
												&&
												(!FIsDeletingAllJobs)
												&&
												(!FIsGettingScanJobList);
						if (allowChangeGroup == false)
						{
							// i18N
							ShowMessage.Error(rcScannerUI.AProcessIsUsingTheCurrentGroupPleaseWaitForTheProcessToCompleteAndThenTryAgain,
								rcScannerUI.FailedToChangeConnection,
								MessageBoxButtons.OK);
							return false;
						}
					}
				}

				object oReturn = null;
				if (ExecuteInController != null)
				{
					oReturn = ExecuteInController(TScannerUIActions.SQLs_Check, aGroup);
				}

				// With no scanned statements the connection changes without asking. Otherwise the
				// user must confirm, and the selected group is reloaded afterwards.
				if (oReturn == null || ((Group)oReturn).GroupID == null)
				{
					aReturnObject = ExecuteInController(TScannerUIActions.ScanGroup_Modify, aGroup);
					if (aReturnObject != null)
					{
						return true;
					}
				}
				else
				{
					// Compares the dialog result by its enum name, so only Yes goes on.
					if (Convert.ToString(ShowMessage.Warning(rcScannerUI.ChangingTheConnectionForTheGroupWillRemoveAllTheScannedSQLStatementsAndTheirInformationDoYouWantToContinue, MessageBoxButtons.YesNo)) == "Yes")
					{
						aReturnObject = ExecuteInController(TScannerUIActions.ScanGroup_Modify, aGroup);
						if (aReturnObject != null)
						{
							if (ucGroupList.SelectedGroup != null)
							{
								if (aGroup.GroupID == ucGroupList.SelectedGroup.GroupID)
								{
									ucGroupList_OnSelectedGroupChanged(aGroup);
								}
							}
							return true;
						}
					}
				}
			}
			else
			{
				if (ExecuteInController != null)
				{
					aReturnObject = ExecuteInController(TScannerUIActions.ScanGroup_Modify, aGroup);
					if (aReturnObject != null)
					{
						return true;
					}
				}
			}
			return false;
		}

		private void ucGroupList_OnSelectedGroupChanged(IGroup aGroup)
		{
			if (aGroup != null)
			{
				if (ExecuteInController_Dispatcher != null)
					ExecuteInController_Dispatcher(TScannerUIActions.ScanJobs_Request, aGroup);

				//Ticket 14722 - the logic has changed at GRD side, we never
				//call group modify when switching tabs. Therefore after a
				//group connection change to a profile that has a schema
				//with caching enabled the cached data will not be retrieved
				//and one of the hacks will be necessary, i.e. change connection
				//to the schema that has caching enabled and close the group.

				ClearSchemaList();
				UpdateActions();

				// The current schema is looked up only for a non-empty connection profile. Without
				// one, CommandCurrentSchema keeps its previous value.
				if (aGroup.ConnectionProfile != null && aGroup.ConnectionProfile != String.Empty)
				{
					// Used for grouping/sorting, similar to primary connections Version1, etc..
					CommandCurrentSchema = TConnectionManager.GetCurrentSchema(aGroup.ConnectionProfile);
					UpdateActions();
				}
				grdScanJobs.Focus();
			}
			else
			{
				UpdateActions();
			}
		}

		private void sqlEditor_OnClickOpenSQLinSQLInspector()
		{
			Action_OnGrid(TAction.OpenSQLInInspector, TActionScope.SelectedRows);
		}

		private void sqlEditor_OnClickOptimizeInOptimizationQueueBtn()
		{
			Action_OnGrid(TAction.OptimizeSQLInQueue, TActionScope.SelectedRows);
		}

		private void sqlEditor_OnClickOptimizeInSQLabBtn()
		{
			Action_OnGrid(TAction.OptimizeSQLInSQLab, TActionScope.SelectedRows);
		}

		private void sqlEditor_OnClickOptimizeInSQLabBaselineBtn()
		{
			Action_OnGrid(TAction.OptimizeSQLInSQLabBaseline, TActionScope.SelectedRows);
		}

		private void ucExplainPlan_ShowPlanHelp(int TopicId)
		{
			TOracleCommon.ShowOracleHelpTopic(this, TopicId);
		}

		private void ucExplainPlan_ShowPlanStep(int TopicId)
		{
			TOracleCommon.ShowOracleHelpTopic(this, TopicId);
		}

		private void barManagerJobList_ShowToolbarsContextMenu(object sender, ShowToolbarsContextMenuEventArgs e)
		{
			TCommonPopupActions.ToolBar.DecideShowCaptionCheckState(btnShowCaption, btnShowCaption_CheckedChanged);
			e.ItemLinks.Add(barManagerJobList.Items[btnShowCaption.Name]).BeginGroup = true;
		}

		private void barManagerSQLList_ShowToolbarsContextMenu(object sender, ShowToolbarsContextMenuEventArgs e)
		{
			TCommonPopupActions.ToolBar.DecideShowCaptionCheckState(btnSQLShowCaption, btnSQLShowCaption_CheckedChanged);
			e.ItemLinks.Add(barManagerSQLList.Items[btnSQLShowCaption.Name]).BeginGroup = true;
		}

		#region Schedule Tasks

		/// <summary>
		/// Handles the ItemClick event of the btnAddJob control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
		private void btnAddJob_ItemClick(object sender, ItemClickEventArgs e)
		{
			// PVCS ID: 2436 18/10/2007 - The way this form works is we must scope this to the tab form;
			// we need to recheck this each time the active lpane dock window has switched and switch back.
			if (FIsTabSelected == false)
				return;

			bool isConcurrentActionError = false;
			bool isDuplicateAction = false;
			// As above, a true isConcurrentActionError blocks the action.
			IsActionAllowed(TAction.AddJob, null, ref isConcurrentActionError, ref isDuplicateAction);
			if (isConcurrentActionError)
				return;

			Group aGroup = (Group)ucGroupList.SelectedGroup;
			// The wizard works on the selected group, so leftover jobs from an earlier request are
			// dropped first.
			aGroup.ScanJobs.Clear();	// Per design, reset the data in the Group each time the Add Job wizard runs.
			if (ExecuteInController_Dispatcher != null)
			{
				try
				{
					using (frmAddJobWizard myAddJobWizard = new frmAddJobWizard(aGroup,
						GetInspectorGroups,
						GetInspectorJobs))
					{
						// With no insert pending, any old selection is cleared so the grid shows
						// no stale row while the wizard is open.
						if (FAddJobCounter == 0)
							grdViewScanJob.ClearSelection();	//	When no job running, the grid is masking whichever row with is selected.  We should clear it and make user feel like blank is blank.

						FIsAddingJob = true;
						// Counted when the add begins; the counter goes down again when the insert
						// completes, fails or is cancelled, and change-group checks treat any value
						// above zero as busy.
						FAddJobCounter += 1;
						UpdateActions();

						myAddJobWizard.Focus();
						//Collect Feature EnterEvent for ScanSQL:AddScanSQLJobs
						var eventId = UserStatisticsCollector.Instance.SendFeatureEnterEvent("ScanSQL", "AddScanSQLJobs");

						DialogResult myResult = myAddJobWizard.ShowDialog(this);

						//Collect Feature ExitEvent for ScanSQL:AddScanSQLJobs
						UserStatisticsCollector.Instance.SendFeatureExitEvent(eventId, "ScanSQL", "AddScanSQLJobs");

						if (myResult == DialogResult.OK)
						{
							try
							{
								// Ticket 16078
								ExecuteInController_Dispatcher(TScannerUIActions.ScanJob_Insert, myAddJobWizard.AddJobGroup);

								//Report Custom Statistics on Scan dim
								foreach (Quest.Tuning.Oracle.Common.CommonScanJob commonScanJob in myAddJobWizard.AddJobGroup.CommonScanJobs)
								{
									ScanSQLCustomUsageStatistics.UsageStatistics_Custom_ScanSQL_Add_Job_Type_CommonScanJob = commonScanJob;
									ScanSQLCustomUsageStatistics.Collect_UsageStatistics_Custom_ScanSQL_Add_Job_Type();
								}
							}
							catch (Exception ex)
							{
								// PVCS ID:2413 17/10/2007 - Add job always follows a delete all, so we need to offset the internal counter to ref count accurately
								FAddJobCounter -= 1;
								FIsAddingJob = false;
								UpdateActions();
								ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
							}
						}
						else
						{
							if (myResult == DialogResult.Cancel)
							{
								FIsAddingJob = false;
								FAddJobCounter -= 1;		//	PVCS ID: 2375   15/10/2007  When job is cancelled, decrement the internal record of how many jobs added during this session.
								UpdateActions();
							}
						}
					}
				}
				finally
				{
					// Runs on every exit path, so the adding flag can never stay set and the
					// toolbar actions are always refreshed.
					FIsAddingJob = false;
					UpdateActions();
				}
			}
		}

		/// <summary>
		/// Handles the ItemClick event of the btnScanAbort control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
		private void btnScanAbort_ItemClick(object sender, ItemClickEventArgs e)
		{
			Action_OnGrid(TAction.Abort, TActionScope.All);
		}

		/// <summary>
		/// Handles the ItemClick event of the btnScanAbortCurrent control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
		private void btnScanAbortCurrent_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Only the focused job is aborted, while the toolbar abort button applies to all jobs.
			Action_OnGrid(TAction.Abort, TActionScope.FocusedRowOnly);
		}

		/// <summary>
		/// Handles the ItemClick event of the btnDeleteSelected control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevExpress.XtraBars.ItemClickEventArgs"/> instance containing the event data.</param>
		private void btnDeleteSelected_ItemClick(object sender, ItemClickEventArgs e)
		{
			Action_OnGrid(TAction.DeleteJob, TActionScope.Selected);
		}

		#endregion Schedule Tasks
	}
}
