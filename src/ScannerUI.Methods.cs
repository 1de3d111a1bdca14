/*
 * Handles the scanner window's own persistence and grid behaviour: saving and restoring its
 * layout, attaching shared popup menus, applying in-grid edits to scan jobs, and custom-painting
 * the scan job grid. LoadLayout and SaveLayout read and write the same dock, bar and grid layout
 * files. Each of the three edit handlers first asks IsActionAllowed, then sends the selected
 * group, holding only a copy of the edited job, to ExecuteInController. A null result or an
 * exception cancels the edit so the cell keeps its old value. FCurrentJobID is shared with
 * GetCurrentRowJob, which resets it to -1 when the job is no longer selected.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrintingLinks;

using ActiproSoftware.UIStudio.Bars;
using ActiproSoftware.UIStudio.Dock;
using ActiproSoftware.SyntaxEditor;

using Quest.Tuning.Common;
using Quest.Tuning.Common.Business;
using Quest.Tuning.Common.Communication;
using Quest.Tuning.Common.Controller;
using Quest.Tuning.Common.Monitoring;
using Quest.Tuning.Common.TraceEvent;

using Quest.Tuning.Oracle.Common;
using Quest.Tuning.Oracle.Common.Business;
using Quest.Tuning.Oracle.Scanner.Report;

using Quest.Tuning.MessageBox;

namespace Quest.Tuning.Oracle.Scanner
{
	public partial class ScannerUI
	{
		#region Layout 处理
		/// <summary>
		/// Restores the window from saved layout files, falling back to the embedded layout
		/// resources, and then syncs the show-caption check buttons with how the toolbars were
		/// restored.
		/// </summary>
		public void LoadLayout()
		{
			SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, this.dockManager1, fileScannerLayout);

			// Each bar manager and grid view has its own layout file, and SaveLayout writes to the
			// same names, so the two methods must be changed together.
			SaveLoadLayout.LoadBarManager(TOracleCommon.rsLayoutsRM, this.barManagerJobList, filebarJobList);
			SaveLoadLayout.LoadBarManager(TOracleCommon.rsLayoutsRM, this.barManagerSQLList, filebarSQLList);
			//Layout 描述了控件在窗体中的位置和属性，ResourceManager 获得关键字 Load 对应的资源（即加载窗体的一些属性）

			SaveLoadLayout.LoadGridView(TOracleCommon.rsLayoutsRM, this.grdViewSQLList, filegridSQLList);
			SaveLoadLayout.LoadGridView(TOracleCommon.rsLayoutsRM, this.grdViewScanJob, filegridScanJob);
			this.ucExplainPlan.LoadPlanUserPreference(ScannerJobPlan);

			// The show-caption state is read back from the restored toolbar: if the first link of
			// btnAddJob paints caption and glyph, the toggle starts checked.
			if(btnAddJob.Links[0].UserPaintStyle== DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
				btnShowCaption.Checked=true;
			else
				btnShowCaption.Checked=false;
			TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnShowCaption, btnShowCaption.Checked);
			// The SQL toolbar's first link is read only when it exists, because a restored layout
			// may leave btnSQLReport with no links.
			if(btnSQLReport.Links.Count>0)
			{
				if(btnSQLReport.Links[0].UserPaintStyle== DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)
					btnSQLShowCaption.Checked=true;
				else
					btnSQLShowCaption.Checked=false;
				
				TCommonPopupActions.ToolBar.SetShowCaptionItemInfo(btnSQLShowCaption, btnSQLShowCaption.Checked);
			}
			
			//added on 9/11/2012 to eliminate previous layout file. 
			for(int i=0; i<this.dockManager1.ToolWindows.Count;i++)
			{
				// A saved dock layout that still holds a tool window keyed "tlwConversion" is
				// dropped, and the dock manager is reloaded from the resource layout under the
				// same file name.
				if(this.dockManager1.ToolWindows[i].Key=="tlwConversion")
				{
					Quest.Tuning.Common.SaveLoadLayout.DeleteLayout(fileScannerLayout);
					Quest.Tuning.Common.SaveLoadLayout.LoadLayoutFromResource(TOracleCommon.rsLayoutsRM, this.dockManager1, fileScannerLayout);
				}
			}

			// Scan job rows are custom drawn in grdViewScanJob_CustomDrawCell, and animation is
			// turned off for this view after its layout is restored.
			this.grdViewScanJob.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
		}


		/// <summary>
		/// Mirrors LoadLayout: the same dock manager, two bar managers, two grid views and
		/// explain-plan preference are written back to the files LoadLayout reads.
		/// </summary>
		public void SaveLayout()
		{
			SaveLoadLayout.SaveDockManager(this.dockManager1, fileScannerLayout);
			SaveLoadLayout.SaveBarManager(barManagerJobList, filebarJobList);
			SaveLoadLayout.SaveBarManager(barManagerSQLList, filebarSQLList);

			SaveLoadLayout.SaveGridView(this.grdViewSQLList, filegridSQLList);
			SaveLoadLayout.SaveGridView(this.grdViewScanJob, filegridScanJob);
			this.ucExplainPlan.SavePlanUserPreference(ScannerJobPlan, null);
		}
		#endregion

		#region 功能函数
		#region AttachCommonPopUp
		/// <summary>
		/// Gives each grid its shared popup menu through the bar manager that owns the menu: the
		/// job grid gets pumScanJobsGrid and the SQL grid gets pumSqlGrid.
		/// </summary>
		public void AttachCommonPopup()
		{
			TCommonPopupActions.GridView.AttachMenu(this.barManagerJobList, this.pumScanJobsGrid, this.grdViewScanJob);
			TCommonPopupActions.GridView.AttachMenu(this.barManagerSQLList, this.pumSqlGrid, this.grdViewSQLList);
		}
		#endregion

		#region Query popup event
		private void repositoryItemLookUpEdit_ParsingSchema_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ShowSchemaPopup();
		}

		/// <summary>
		/// Builds the schema list before the lookup opens, but only when the database connection
		/// check passes; otherwise the list is left as it was.
		/// </summary>
		private void ShowSchemaPopup()
		{
			try
			{
				// The wait cursor is reset in finally, so it is restored even when the connection
				// check or InitSchemaList throws.
				this.Cursor=Cursors.WaitCursor;
				if( ((TDBAccessHelper)DBAccessHelper).CheckConnection())
				{
					// The selected group's connection profile is added to
					// tblSchemaListConnectionProfile only if no row already holds an equal value,
					// so opening the popup twice adds no duplicate row.
					object conn=this.ucGroupList.SelectedGroup.ConnectionProfile;
					bool found=false;
					foreach(DataRow dr in tblSchemaListConnectionProfile.Rows)
					{
						if(object.Equals(dr[colConnectionProfile], conn))
						{
							found=true;
							break;
						}
					}
					if(!found)
						tblSchemaListConnectionProfile.Rows.Add(new object[] {conn});
					
					InitSchemaList();
				}
			}
			finally
			{
				this.Cursor=Cursors.Default;
			}
		}
		#endregion

		#region Update scan_job_t 领导意见
		// There is only one row at a time in the comment column;
		private void repositoryItemMemoExEdit_Comments_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// FCurrentJobID of -1 means no job is current, and the edit is cancelled without
			// calling the controller.
			if( this.FCurrentJobID != -1 )
			{
				//presence lock check and task status in scan job is not available for this change. 
				bool isConcurrentActionError=false;
				bool isDuplicateAction=false;
				// Only isConcurrentActionError decides here; isDuplicateAction is filled in by the
				// call but never read, so a silent refusal does not block a comment change.
				IsActionAllowed(TAction.ChangeUserComment, this.FCurrentJobID, ref isConcurrentActionError, ref isDuplicateAction);
				if(isConcurrentActionError)
				{
					e.Cancel=true;
				}
				else
				{
					if( this.ExecuteInController != null )
					{
						// The selected group is reused as the request: its ScanJobs collection is
						// emptied and filled with just the edited copy, so the controller sees one
						// job.
						Group groupUpdated = (Group)this.ucGroupList.SelectedGroup;
						ScanJob scanjob;
						int scanjobid = this.FCurrentJobID;

						// Edits go onto a copy from GetCopyOfScanJob, and JobID is set again so
						// the copy is keyed under the focused job's ID.
						scanjob = GetCopyOfScanJob(scanjobid);

						scanjob.Comments = e.NewValue.ToString() ;
						scanjob.JobID = scanjobid;

						groupUpdated.ScanJobs.Clear();
						groupUpdated.ScanJobs.Add(scanjob.JobID, scanjob);

						try
						{
							// Execute an action in the controller; the result has updated rows from database
							if( this.ExecuteInController(TScannerUIActions.ScanJob_Update, groupUpdated) == null )
							{
								// A null reply from the controller is treated as a failed update
								// and cancels the edit, so the memo keeps its old text.
								e.Cancel = true;
							}
						}
						catch(System.Exception ex)
						{
							ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
							e.Cancel=true;
						}
					}
				}
			}
			else
			{
				e.Cancel = true;
			}
		}

		private void repositoryItemCheckEdit_EliDupSQL_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Without a focused job row there is nothing to update, so the else branch cancels the
			// change.
			if(this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName) != null)
			{
				//presence lock check and task status in scan job is not available for this change. 
				bool isConcurrentActionError=false;
				bool isDuplicateAction=false;
				IsActionAllowed(TAction.ChangeElimSQL, this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName),  ref isConcurrentActionError, ref isDuplicateAction);
				
				if(isConcurrentActionError)
				{
					e.Cancel=true;
				}
				else
				{
					if( this.ExecuteInController != null )
					{
						Group groupUpdated = (Group)this.ucGroupList.SelectedGroup;
						ScanJob scanjob;
						// The focused cell value is cast straight to int, so the job ID column
						// must hold an int for the focused row.
						int scanjobid = (int) this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName);
						
						scanjob = GetCopyOfScanJob(scanjobid);
						// The check editor's new value is cast straight to int and stored as the
						// job's EliminSQL setting.
						scanjob.EliminSQL = (int)e.NewValue; 
						scanjob.JobID = scanjobid;
						
						groupUpdated.ScanJobs.Clear();
						groupUpdated.ScanJobs.Add(scanjob.JobID, scanjob);
						
						try
						{
							Group returnedGroup=null;
							// SQLs_Check runs first so the user can be warned before existing SQL
							// results are affected; only a returned group with an ID and at least
							// one job, plus IsContainSQLs(Auto, false), triggers the prompt.
							returnedGroup = (Group)this.ExecuteInController(TScannerUIActions.SQLs_Check, groupUpdated);
							if(returnedGroup!=null&&returnedGroup.GroupID != null && returnedGroup.ScanJobs.Count>0 && IsContainSQLs(TActionScope.Auto, false))
							{
								// Answering No cancels the edit and returns before ScanJob_Update,
								// so nothing is written.
								if(ShowMessage.Warning(rcScannerUI.Error_ChangeEliSqlWarning, MessageBoxButtons.YesNo)==DialogResult.No)
								{
									e.Cancel=true;
									return;
								}
								
							}
							// The edited copy is put back under its job ID before the update call,
							// so the update request again holds this one job.
							groupUpdated.ScanJobs.Remove(scanjob.JobID);
							groupUpdated.ScanJobs.Add(scanjob.JobID, scanjob);
							object result = this.ExecuteInController(TScannerUIActions.ScanJob_Update, groupUpdated);
							if( result == null )
							{
								e.Cancel = true;
							}
							else
							{
								// On success the first job of the returned group replaces the
								// row's values, and the current job view is refreshed from it.
								ScanJob updatedJob = ((Group)result).getScanJobsList()[0] ;
								DataSet_UpdateScanJob( updatedJob );
								RefreshCurrentScanJob();
							}
						}
						catch(System.Exception ex)
						{
							ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
							e.Cancel = true;
						}
					}
				}
			}
			else
				e.Cancel = true;
		}
		
		
		/// <summary>
		/// Same flow as the EliminSQL handler, with a different warning; the outer try also catches
		/// failures in the casts and setup before the inner try, showing the error and cancelling
		/// the edit.
		/// </summary>
		private void repositoryItemLookUpEdit_ParsingSchema_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			try
			{
				if(this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName) != null)
				{
					//presence lock check and task status in scan job is not available for this change. 
					bool isConcurrentActionError=false;
					bool isDuplicateAction=false;

					IsActionAllowed(TAction.SetSchema,  this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName),  ref isConcurrentActionError, ref isDuplicateAction);
					
					if(isConcurrentActionError)
					{
						e.Cancel=true;
					}
					else
					{				
						if( this.ExecuteInController != null )
						{
							Group groupUpdated = (Group)this.ucGroupList.SelectedGroup;
							ScanJob scanjob;
							int scanjobid = (int)this.grdViewScanJob.GetFocusedRowCellValue(colJobID.ColumnName);
														
							scanjob = GetCopyOfScanJob(scanjobid);
							// The lookup's new value is stored as text, so the selected schema
							// name becomes the job's ParsingSchema.
							scanjob.ParsingSchema = e.NewValue.ToString() ;
							scanjob.JobID = scanjobid; 
						
							groupUpdated.ScanJobs.Clear();
							groupUpdated.ScanJobs.Add(scanjob.JobID, scanjob);
							
							try
							{
								Group returnedGroup=null;
								returnedGroup = (Group)this.ExecuteInController(TScannerUIActions.SQLs_Check, groupUpdated);
								
								if(returnedGroup!=null&&returnedGroup.GroupID != null && returnedGroup.ScanJobs.Count>0 && IsContainSQLs(TActionScope.Auto, false))
								{
									if(ShowMessage.Warning(rcScannerUI.Error_ChangeParsingSchemaWarning, MessageBoxButtons.YesNo)==DialogResult.No)
									{	
										e.Cancel=true;
										return;
									}
								}

								object result = this.ExecuteInController(TScannerUIActions.ScanJob_Update, groupUpdated);
								if( result == null )
								{
									e.Cancel = true;
								}
								else
								{
									ScanJob updatedJob = ((Group)result).getScanJobsList()[0] ;
									DataSet_UpdateScanJob( updatedJob );
									//Clear the schema if the parsing schema changed and the former schema is not for the new parsing schema
									RefreshCurrentScanJob();
								}
							}
							catch(System.Exception ex)
							{
								ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
								e.Cancel=true;
							}
						}
					}
				}
				else
					e.Cancel=true;
			}
			catch(Exception ex)
			{
				ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
				e.Cancel=true;
			}
		}

		#endregion

		/// <summary>
		/// Paints scan job cells from the underlying DataRow rather than the cell value alone; rows
		/// that are deleted, detached or missing are left to default drawing.
		/// </summary>
		private void grdViewScanJob_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			if( !grdViewScanJob.IsValidRowHandle(e.RowHandle) ) return;
			if( e.Column == null ) return;
			DataRow dr = grdViewScanJob.GetDataRow(e.RowHandle);
			if( dr == null || dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached )
				return;

			int problemSQL, complexSQL, simpleSQL, invalidSQL;
			// The four SQL counts are parsed up front because several columns use them; for
			// example problemSQL is compared with 0 to choose a blank or red cell.
			DisplayFormat.TryParse(dr[colProblem_sql].ToString(), out problemSQL);
			DisplayFormat.TryParse(dr[colComplex_sql].ToString(), out complexSQL);
			DisplayFormat.TryParse(dr[colSimple_sql].ToString(), out simpleSQL);
			DisplayFormat.TryParse(dr[colInvalid_sql].ToString(), out invalidSQL);

			// A job with no problem, complex or simple SQL is greyed across the whole row unless
			// its status value is -1 or 0; for example counts 0, 0, 0 with status 3 draw in gray
			// text.
			if( problemSQL + complexSQL + simpleSQL <= 0 && (short)dr[colStatus] != -1 && (short)dr[colStatus] != 0 )
			{
				e.Appearance.ForeColor = SystemColors.GrayText;
			}

			// Status
			if( e.Column == grdcolStatus )
			{
				// Status text is drawn starting 18 pixels in, leaving that strip at the left of
				// the cell free.
				Rectangle bounds = e.Bounds;
				bounds.X += 18;
				bounds.Width -= 18;

				TScanJobStatus status = (TScanJobStatus)((short)dr[colStatus]) ;

				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
				else
					e.Appearance.ForeColor = Color.Black;				
				

				// While a job is preparing, scanning or analysing, the cell shows the status with
				// its progress; a progress below 1 is shown as 1, so 0 is drawn as 1.
				if( status == TScanJobStatus.ScanningSQL || 
					status == TScanJobStatus.AnalyzingSQL ||
					status ==TScanJobStatus.Preparing)
				{
					int progress = (int)dr[colProgress];
					if( progress < 1)
						progress = 1;
					e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

					// DisplayText is cleared so the grid's own text does not draw beneath the text
					// painted here.
					e.DisplayText = string.Empty;
					string displayText = string.Format(rcScannerUI.StatusProgress, TScanJobStatus_ToString.Text(status), progress.ToString());
					e.Appearance.DrawString(e.Cache,displayText ,bounds);
				}

				if( status == TScanJobStatus.Terminating )
				{
					int progress = (int)dr[colProgress];
					e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

					e.DisplayText = string.Empty;
					string displayText = TScanJobStatus_ToString.Text(status);
					e.Appearance.DrawString(e.Cache,displayText ,bounds);
				}
			}
			// Job type
			else if( e.Column == grdcolJobType )
			{
				string typeText = string.Empty;
				TCommonScanJobType jobType = (TCommonScanJobType)dr[colJobType];
				TCommonScanJobSubType jobSubType =(TCommonScanJobSubType)((short)dr[colJobSubType]);
				// Each job type draws its icon from iglJobType at index 0, 1 or 2; AWR and
				// SQLTrace jobs are labelled by subtype and SQL jobs by type, and any other type
				// gets no icon and empty text.
				switch( jobType )
				{
					case TCommonScanJobType.AWR:
						e.Graphics.DrawImageUnscaled(iglJobType.Images[0], e.Bounds.Location.X + 2, e.Bounds.Location.Y);
						typeText = TCommonScanJobSubType_ToString.Text(jobSubType);
						break;
					case TCommonScanJobType.SQLTrace:
						e.Graphics.DrawImageUnscaled(iglJobType.Images[1], e.Bounds.Location.X + 2, e.Bounds.Location.Y);
						typeText = TCommonScanJobSubType_ToString.Text(jobSubType);
						break;
					case TCommonScanJobType.SQL:
						e.Graphics.DrawImageUnscaled(iglJobType.Images[2], e.Bounds.Location.X + 2, e.Bounds.Location.Y);
						typeText = TCommonScanJobType_ToString.Text(jobType);
						break;
					default:
						break;
				}

				e.DisplayText = "";
				Rectangle bounds = e.Bounds;
				// The type text starts 24 pixels in, past the icon drawn at the left edge plus 2,
				// and is vertically centred.
				bounds.X += 24;
				bounds.Width -= 24;
				using (StringFormat format = new StringFormat())
				{
					format.LineAlignment = StringAlignment.Center;
					if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
						e.Appearance.ForeColor = Color.White;
					e.Appearance.DrawString(e.Cache, typeText, bounds, format);
				}
			}
			// Owner
			else if( e.Column == grdcolObjectOwner )
			{
				e.DisplayText = dr[colObjectOwner].ToString();
				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
			// Schema
			else if( e.Column == grdcolSchema )
			{
				// An empty schema is shown in inactive caption colour, and the default schema name
				// is shown as the text only while the job grid is the focused view.
				if( e.CellValue == null || e.CellValue.ToString() == string.Empty )
				{
					e.Appearance.ForeColor = SystemColors.InactiveCaptionText;
					if (this.grdViewScanJob.IsFocusedView)
						e.DisplayText = rsOracleCommon.DefaultSchema;
				}
				else
				{
					if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
						e.Appearance.ForeColor = Color.White;
					e.DisplayText = dr[colSchema].ToString();
				}
			}
			// Problem SQL
			else if( e.Column == grdcolProblem_sql )
			{
				// Negative counts show as blank. A count of 0 is also blank when the status is
				// Blank, FileNotFound, InspectorNotFound, ObjectNotFound, PANotFound or Preparing,
				// since no result exists yet; any other 0 is shown.
				if( problemSQL < 0 )
				{
					e.DisplayText = string.Empty;
				}
				else if( problemSQL == 0 )
				{
					TScanJobStatus status = (TScanJobStatus)((short)dr[colStatus]) ;
					if( status == TScanJobStatus.Blank ||
						status == TScanJobStatus.FileNotFound ||
						status == TScanJobStatus.InspectorNotFound ||
						status == TScanJobStatus.ObjectNotFound ||
						status == TScanJobStatus.PANotFound ||
						status == TScanJobStatus.Preparing)
					{
						e.DisplayText = string.Empty;
					}
				}
				else
				{
					// Problem SQL above zero is drawn in red; unlike the other count columns, this
					// branch does not set white text for selected rows.
					e.Appearance.ForeColor = Color.Red;
				}
				
			}
			// Complex SQL
			else if( e.Column == grdcolComplex_sql )
			{
				if( complexSQL < 0 )
				{
					e.DisplayText = string.Empty;
				}
				else if( complexSQL == 0 )
				{
					TScanJobStatus status = (TScanJobStatus)((short)dr[colStatus]) ;
					if( status == TScanJobStatus.Blank ||
						status == TScanJobStatus.FileNotFound ||
						status == TScanJobStatus.InspectorNotFound ||
						status == TScanJobStatus.ObjectNotFound ||
						status == TScanJobStatus.PANotFound ||
						status == TScanJobStatus.Preparing)
					{
						e.DisplayText = string.Empty;
					}
				}

				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
			// Simple SQL
			else if( e.Column == grdcolSimple_sql )
			{
				if( simpleSQL < 0 )
				{
					e.DisplayText = string.Empty;
				}
				else if( simpleSQL == 0 )
				{
					TScanJobStatus status = (TScanJobStatus)((short)dr[colStatus]) ;
					if( status == TScanJobStatus.Blank ||
						status == TScanJobStatus.FileNotFound ||
						status == TScanJobStatus.InspectorNotFound ||
						status == TScanJobStatus.ObjectNotFound ||
						status == TScanJobStatus.PANotFound ||
						status == TScanJobStatus.Preparing)
					{
						e.DisplayText = string.Empty;
					}
				}

				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
			// Invalid sql 
			else if (e.Column == grdcolInvalid_sql)
			{
				if (invalidSQL < 0)
				{
					e.DisplayText = string.Empty;
				}
				else if (invalidSQL == 0)
				{
					TScanJobStatus status = (TScanJobStatus)((short)dr[colStatus]);
					if (status == TScanJobStatus.Blank ||
						status == TScanJobStatus.FileNotFound ||
						status == TScanJobStatus.InspectorNotFound ||
						status == TScanJobStatus.ObjectNotFound ||
						status == TScanJobStatus.PANotFound ||
						status == TScanJobStatus.Preparing)
					{
						e.DisplayText = string.Empty;
					}
				}
				else
				{
					// Invalid SQL above zero is drawn in blue; other values keep the colour chosen
					// earlier for the row.
					e.Appearance.ForeColor = Color.Blue;
				}
			}
			// Start time
			else if( e.Column == grdcolStart_time )
			{
				DateTime dt = (DateTime)dr[colStart_time];
				// A start time with zero ticks is DateTime.MinValue and shows as blank; any other
				// value goes through DisplayFormat.ToDisplay.
				if( dt.Ticks == 0 )
				{
					e.DisplayText = string.Empty;
				}
				else
				{
					e.DisplayText = DisplayFormat.ToDisplay(dt);
				}
				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
			// File size
			else if( e.Column == grdcolFile_size )
			{
				// File size stays 0 when the value is empty and is blanked only when it parses as
				// negative, so an empty size shows as the grid draws it.
				int fileSize = 0;
				if(dr[colFile_size] != null && dr[colFile_size].ToString() != string.Empty)
					DisplayFormat.TryParse(dr[colFile_size].ToString(), out fileSize);
				if( fileSize < 0 )
				{
					e.DisplayText = string.Empty;
				}
				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
			// Duration
			else if( e.Column == grdcolDuration )
			{
				TimeSpan duration = new TimeSpan(0, 0, 0);
				// TimeSpan.TryParse leaves the duration at zero when the text does not parse, so
				// both an unreadable and a zero duration show as blank.
				TimeSpan.TryParse(dr[colDuration].ToString(), out duration);
				if(duration == new TimeSpan(0, 0, 0))
					e.DisplayText = string.Empty;
                else
                    e.DisplayText = DisplayFormat.ToDisplayHMS(duration);
			}
			else
			{
				if (this.grdViewScanJob.IsRowSelected(e.RowHandle))
					e.Appearance.ForeColor = Color.White;
			}
		}

		/// <summary>
		/// Status cells of jobs that are preparing, scanning, analysing or terminating get no image
		/// combo editor; every other status uses repositoryItemImageComboBox_Status.
		/// </summary>
		private void grdViewScanJob_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (!grdViewScanJob.IsValidRowHandle(e.RowHandle))
			{
				return;
			}
			DataRow dr = grdViewScanJob.GetDataRow(e.RowHandle);
			if (dr == null)
			{
				return;
			}
			if (e.Column == grdcolStatus)
			{
				TScanJobStatus status = (TScanJobStatus)(short)dr[colStatus];
				if (status == TScanJobStatus.ScanningSQL || status == TScanJobStatus.AnalyzingSQL || status == TScanJobStatus.Terminating || status == TScanJobStatus.Preparing)
				{
					e.RepositoryItem = null;
				}
				else
				{
					e.RepositoryItem = repositoryItemImageComboBox_Status;
				}
			}
		}

		private void grdViewScanJob_CustomColumnGroup(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
		{
			// The two rows come as list-source indexes, not row handles, so the statuses are read
			// from the values the event carries; a row without a status keeps the default order.
			if (!(e.Value1 is short) || !(e.Value2 is short))
			{
				return;
			}
			// Groups on the status column are ordered by comparing the two statuses as
			// TScanJobStatus values; other columns are left to the grid.
			if (e.Column == grdcolStatus)
			{
				e.Handled = true;
				TScanJobStatus status = (TScanJobStatus)(short)e.Value1;
				TScanJobStatus status2 = (TScanJobStatus)(short)e.Value2;
				e.Result = status.CompareTo(status2);
			}
		}

		/// <summary>
		/// Group rows under the status column are captioned with the status text of the row for
		/// that handle instead of the grid's default group text.
		/// </summary>
		private void grdViewScanJob_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
			GridGroupRowInfo gInfo = e.Info as GridGroupRowInfo;
			if (gInfo == null)
			{
				return;
			}
			if (gInfo.Column == grdcolStatus)
			{
				DataRow dr = grdViewScanJob.GetDataRow(e.RowHandle);
				if (dr != null)
				{
					TScanJobStatus status = (TScanJobStatus)(short)dr[colStatus];
					gInfo.GroupText = TScanJobStatus_ToString.Text(status);
				}
			}
		}

		/// <summary>
		/// Fills the unbound status image column: a row whose status is DBNull is treated as status
		/// -1 before GetStatusImage picks the image.
		/// </summary>
		private void grdViewScanJob_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			DataRowView drv = e.Row as DataRowView;
			if (drv == null)
			{
				return;
			}
			DataRow dr = drv.Row;
			if (dr != null)
			{
				int statusType;
				if (dr[colStatus] != DBNull.Value)
				{
					statusType = (short)dr[colStatus];
				}
				else
				{
					statusType = -1;
				}
				TScanJobStatus outStatus = (TScanJobStatus)statusType;
				e.Value = GetStatusImage(outStatus);
			}
		}

		/// <summary>
		/// Searches only the selected rows for the one whose job ID equals FCurrentJobID; when none
		/// matches, FCurrentJobID is reset to -1 and null is returned, which later edits read as no
		/// current job.
		/// </summary>
		private DataRow GetCurrentRowJob()
		{
			foreach (DataRow row in GridMultiSelectBehavior.GetRows<DataRow>(this.grdViewScanJob, TActionScope.Selected, GetCurrentRowJob))
			{
				if (this.FCurrentJobID == (int)row[colJobID])
				{
					return row;
				}
			}
			this.FCurrentJobID = -1;
			return null;
		}

		/// <summary>
		/// True only when the row at this handle exists and carries the job ID held in
		/// FCurrentJobID.
		/// </summary>
		private bool IsCurrentRowJob(int handle)
		{
			DataRow drow = this.grdViewScanJob.GetDataRow(handle);
			return drow != null && drow[colJobID] != null && this.FCurrentJobID == (int)drow[colJobID];
		}
		#endregion
	}
}
