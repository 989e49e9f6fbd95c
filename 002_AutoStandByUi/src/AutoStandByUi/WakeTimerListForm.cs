/*
 * Shows a list of wake timer events in a three-column grid (hidden ID, date, time left) and lets
 * the user add, edit, delete, save or discard them. The caller's list is edited in place, and a
 * deep copy taken at construction is handed back to the main form if the user closes with unsaved
 * changes. A System.Timers.Timer ticking every 100 ms drives RefreshGrid, which marshals onto the
 * UI thread, rewrites the time-left text and removes expired events. Deleted events are collected
 * in cancelledEvents, and on save their wake timers are cancelled and the remaining ones enabled
 * before the main form persists the list.
 */
using AutoStandByPro;
using Localization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using System.Threading;
using System.Diagnostics;

namespace AutoStandByUi
{
    public class WakeTimerListForm : Form
    {
        #region DECLARATIONS

        /// <summary>
        /// Delegates used to re-invoke the matching method on the UI thread when it is called from
        /// the timer's thread-pool thread.
        /// </summary>
        private delegate void RemoveEventAtHandler(int pvAsyncResultObject);
        private delegate void RefreshGridHandler();
        private delegate void ClearGridHandler();
        private delegate void PopulateGridHandler();
        /// <summary>
        /// Owning main form: supplies the logger, elevation, activation and CPU watch state, and
        /// receives restored events and save requests.
        /// </summary>
        private MainForm controller;
        /// <summary>
        /// Set by add, select and delete, and cleared only by SaveChanges; it decides whether
        /// FormClosing prompts and restores the original events.
        /// </summary>
        private bool hasChanges;
        /// <summary>
        /// One more than the highest event ID at load, and 1 for an empty list; passed to the edit
        /// form as the ID for a new event.
        /// </summary>
        private int nextId;
        /// <summary>
        /// Screen position for child dialogs, dialogOffset pixels right of and below this form's
        /// location.
        /// </summary>
        private int dialogX;
        private int dialogY;
        private int dialogOffset = 50;
        public bool IsWakeEnabled;
        /// <summary>
        /// The list passed in by the caller, kept sorted by TimeInSeconds; it may hold events
        /// flagged to be deleted, which get no grid row, so list positions and grid rows can
        /// differ.
        /// </summary>
        private List<WakeTimerEvent> wakeEvents;
        /// <summary>
        /// Deep copy of the events as they were at construction, used to undo edits when the user
        /// discards changes.
        /// </summary>
        private List<WakeTimerEvent> originalEvents;
        /// <summary>
        /// Has no SynchronizingObject, so Elapsed is raised on a thread-pool thread and RefreshGrid
        /// must marshal back to the UI thread.
        /// </summary>
        private System.Timers.Timer expiryTimer;
        private int timerInterval = 100;
        /// <summary>
        /// Grid and header text colours captured before greying, so RestoreGridColors can put them
        /// back.
        /// </summary>
        private Color gridForeColor;
        private Color headerForeColor;
        /// <summary>
        /// Events the user deleted; their wake timers are cancelled when changes are saved.
        /// </summary>
        private List<WakeTimerEvent> cancelledEvents;
        /// <summary>
        /// ID of the event whose row PopulateGrid makes current after rebuilding the grid.
        /// </summary>
        private int selectedId;

        #endregion

        public WakeTimerListForm(MainForm sender, List<WakeTimerEvent> events)
        {
            #region INITIALIZEFORM
            InitComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            #endregion

            #region INITIALIZE VARIABLES
            controller = sender;
            IsWakeEnabled = controller.isElevated;
            wakeEvents = events;
            IsWakeEnabled = controller.isElevated;
            // Cloned here, before Load runs, so the snapshot reflects the list exactly as it was
            // handed in.
            originalEvents = CloneEvents(events);

            #endregion
        }

        #region FORM_EVENTS

        private void WakeTimerListForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs pvE)
        {
            // Display the about information instead of the default help behaviour when the "?" button is pressed.
            AboutDialog();
            // Without cancelling, the form would also switch into the question-mark help cursor
            // mode.
            pvE.Cancel = true;
        }

        /// <summary>
        /// Shows two information messages one after the other; any failure is logged along with the
        /// diagnostics text and shown in an error box instead of being thrown. It is also reached
        /// with F1 in the grid.
        /// </summary>
        private void AboutDialog()
        {
            // Fetched before the try so it is available to the error log entry.
            string playSound = StringTable.GetDiagnostics();
            try
            {
                controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4038());
                MainForm.ShowInformation(this, StringTable.GetString4039());
                MainForm.ShowInformation(this, StringTable.GetString4040());
            }
            catch (Exception pDE2)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetString4041() + pDE2.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetString4042() + playSound);
                MessageBox.Show(StringTable.GetString4041() + pDE2.Message + StringTable.PossibleException(), StringTable.AboutErrorCaption()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets state, works out nextId, builds the grid, creates the expiry timer disabled and
        /// fills the grid. PopulateGrid then starts the timer if there are events. The grid is
        /// greyed when CPU watch is on or the product is not activated.
        /// </summary>
        private void WakeTimerListForm_Load(object sender, EventArgs pvE)
        {
            try
            {
                controller.Logger.Write(ActivityLog.Debug, StringTable.EnterWakeTimerListLoad());

                hasChanges = false;

                // Add the Event handler for this form closing to this form.
                this.FormClosing += new FormClosingEventHandler(this.WakeTimerListForm_FormClosing);

                if (wakeEvents != null && wakeEvents.Count > 0)
                {
                    // Example: IDs 1, 4 and 2 give a maximum of 4, so the next new event gets ID
                    // 5.
                    int id = wakeEvents.Max(wakeEvent => wakeEvent.GetID());
                    nextId = id + 1;
                }
                else
                {
                    nextId = 1;
                }
                // Set the Form Properties of the wake timer list form.

                InitializeFormProperties();
                // Must follow InitializeFormProperties, which creates the three columns this loop
                // indexes.
                SetDataGridParameters(dgvWakeUpTime, 3); //3 is the number of columns
                buDelete.Enabled = false;
                buEdit.Enabled = false;
                buSave.Enabled = false;
                // Makes Tab move focus to the next control instead of between grid cells.
                dgvWakeUpTime.StandardTab = true;

                // Start the timer to check for expired wake times
                expiryTimer = new System.Timers.Timer(timerInterval);
                // Hook up the Elapsed event for the timer. 
                expiryTimer.Elapsed += new ElapsedEventHandler(this.OnTimedEvent); // OnTimedEvent function to be executed
                // Created disabled; PopulateGrid starts it only when the list has entries.
                expiryTimer.Enabled = false;

                // Intialize the wake timer events to be cancelled list
                cancelledEvents = new List<WakeTimerEvent>();
                PopulateGrid(); //this populates datagrid
                // ClearSelection leaves CurrentCell set, so RowValueChanged can still enable Edit
                // and Delete; the two lines after it switch them off again so nothing starts out
                // actionable.
                dgvWakeUpTime.ClearSelection();
                RowValueChanged();
                buEdit.Enabled = false;
                buDelete.Enabled = false;
                controller.PopulateWakeTimeTab();
                // StoreDGVColors has already saved the normal colours, so RestoreGridColors can
                // undo this greying.
                if (controller.IsCpuWatchEnabled == true || !(controller.IsActivated() == true))
                {
                    SetGridText();
                }
                controller.Logger.Write(ActivityLog.Debug, StringTable.ExitWakeTimerListLoad());
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetString4043() + err.Message + StringTable.PossibleException());
                // Uses ?. so a null list does not throw while the error is being logged.
                controller.Logger.Write(ActivityLog.State, StringTable.GetString4044() + hasChanges.ToString() + StringTable.Separator() + wakeEvents?.ToString() + StringTable.Separator() + nextId.ToString());

                MessageBox.Show(StringTable.GetString4043() + err.Message + StringTable.PossibleException(), StringTable.ExceptionCaption()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Makes a deep copy by serializing the list into memory with BinaryFormatter and reading
        /// it back, so the copy shares no event objects with the original. Every type reachable
        /// from the list must be serializable.
        /// </summary>
        public List<WakeTimerEvent> CloneEvents(List<WakeTimerEvent> WakeTimerEvent_List)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, WakeTimerEvent_List);
                // Rewinds the stream so Deserialize reads from the start of what was just written.
                memoryStream.Position = 0;
                return (List<WakeTimerEvent>)binaryFormatter.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread every timerInterval ms; RefreshGrid marshals itself onto
        /// the UI thread.
        /// </summary>
        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            RefreshGrid();
        }

        public MainForm GetController()
        {
            return controller;
        }

        /// <summary>
        /// Makes the first pvParameterCount columns of the given grid unsortable, so the grid keeps
        /// the list's order; it throws if the grid has fewer columns than that.
        /// </summary>
        private void SetDataGridParameters(DataGridView sender, int pvParameterCount)
        {
            // Disable the sortability of dgvWakeUpTime columns;
            for (int i = 0; i < pvParameterCount; i++)
            {
                sender.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Must run before SetGridText, otherwise the grey would be stored as the colour to
        /// restore.
        /// </summary>
        private void StoreDGVColors()
        {
            gridForeColor = dgvWakeUpTime.ForeColor;
            headerForeColor = dgvWakeUpTime.ColumnHeadersDefaultCellStyle.ForeColor;
        }

        /// <summary>
        /// Undoes SetGridText using the colours captured by StoreDGVColors.
        /// </summary>
        public void RestoreGridColors()
        {
            this.dgvWakeUpTime.ForeColor = gridForeColor;
            this.dgvWakeUpTime.ColumnHeadersDefaultCellStyle.ForeColor = headerForeColor;
        }

        /// <summary>
        /// Greys only the text colours; rows and buttons stay usable.
        /// </summary>
        private void SetGridText()
        {
            this.dgvWakeUpTime.ForeColor = Color.Gray;
            this.dgvWakeUpTime.ColumnHeadersDefaultCellStyle.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Creates and styles the three grid columns: a hidden ID column, the event date and the
        /// time left. It ends by saving the grid's colours for later greying.
        /// </summary>
        private void InitializeFormProperties()
        {
            // Format the default control column styles
            dgvWakeUpTime.ColumnCount = 3;

            // Make height of dgv grow correctly depending on the rows with controls inside the cells;
            dgvWakeUpTime.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            dgvWakeUpTime.RowHeadersVisible = false;

            // Set the default column values and the sort column values
            dgvWakeUpTime.Columns[0].Name = StringTable.HeaderWakeId();
            // The ID column is hidden, so code that sets the current cell uses column 1, because a
            // cell in an invisible column cannot be made current.
            dgvWakeUpTime.Columns[0].Visible = false;
            dgvWakeUpTime.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvWakeUpTime.Columns[1].Name = StringTable.GetString4045();
            dgvWakeUpTime.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvWakeUpTime.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvWakeUpTime.Columns[2].Name = StringTable.HeaderTimeLeft();
            dgvWakeUpTime.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvWakeUpTime.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Set the grid properties so that clicking on a cell selects the whole row
            dgvWakeUpTime.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvWakeUpTime.MultiSelect = false;
            dgvWakeUpTime.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvWakeUpTime.DefaultCellStyle.BackColor = Color.Snow;
            dgvWakeUpTime.DefaultCellStyle.SelectionBackColor = Color.SlateGray;

            // The dgvWakeUpTime can't be changed by the user
            dgvWakeUpTime.AllowUserToResizeColumns = false;

            dgvWakeUpTime.Columns[0].Width = 30;
            dgvWakeUpTime.Columns[1].Width = 160;
            dgvWakeUpTime.Columns[2].Width = 80;

            // The grid inherits the bold font of its group box, so cell text is given a regular
            // version of that font.
            dgvWakeUpTime.DefaultCellStyle.Font = new System.Drawing.Font(dgvWakeUpTime.Font, System.Drawing.FontStyle.Regular);

            // Store the existing colour values to support greying the DGV
            StoreDGVColors();
        }

        /// <summary>
        /// With unsaved changes it asks the user. Yes stops the timer, hands the opening snapshot
        /// back to the main form and lets the form close. No cancels the close and keeps the edits.
        /// Without changes it only stops the timer and refreshes the main form. SaveChanges clears
        /// hasChanges before closing, so a save never lands in the restore branch.
        /// </summary>
        private void WakeTimerListForm_FormClosing(object sender, FormClosingEventArgs pvE)
        {
            try
            {
                controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4046());

                if (hasChanges)
                {
                    if (MessageBox.Show(StringTable.GetString4047(),
                                        StringTable.GetString4048(),
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4049());
                        // Stopped first so a timer tick cannot touch the list or grid while the
                        // originals are restored.
                        expiryTimer.Stop();

                        // Restore the wake times as they were when the form was opened
                        controller.SetWakeEvents(originalEvents);
                        controller.RefreshWakeTimes();
                        controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4050());
                    }
                    else
                    {
                        controller.Logger.Write(ActivityLog.Info, StringTable.GetString4051());
                        // Keeps the form open with the current edits intact.
                        pvE.Cancel = true;
                    }
                }
                else
                {
                    expiryTimer.Stop();
                    controller.RefreshWakeTimes();
                    controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4050());
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetString4052() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetString4053() + hasChanges.ToString());

                MessageBox.Show(StringTable.GetString4052() + err.Message + StringTable.PossibleException(), StringTable.ExceptionCaption()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region BUTTON_EVENTS

        /// <summary>
        /// Lets another form re-enable this one.
        /// </summary>
        public void EnableForm()
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Click handler for the Close button; it calls Form.Close, which raises FormClosing and
        /// its unsaved-changes prompt.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            Close();
        }

        private void Btndelete_Click(object sender, EventArgs e)
        {
            // Delete the selected wake time
            DeleteRow();
        }

        /// <summary>
        /// After confirmation, removes the current row's event from the list and the grid and
        /// records it in cancelledEvents. The timer is stopped during the change and restarted only
        /// if rows remain; otherwise the main form's monitor is disabled. Changes are marked
        /// whenever the user confirms.
        /// </summary>
        private void DeleteRow()
        {
            // Delete the selected wake time
            int id = 0;

            try
            {
                controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4054());

                // Nothing is changed unless the user answers Yes.
                if (MessageBox.Show(StringTable.GetString4055(),
                                          StringTable.GetString4056(),
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // Delete selected field in the dgvWakeUp
                    if (dgvWakeUpTime.SelectedRows.Count > 0)
                    {
                        // Stop the timer
                        expiryTimer.Stop();

                        // Store the selected rows row index.
                        id = dgvWakeUpTime.CurrentCell.RowIndex;

                        // Add the item to be deleted to the cancellation list
                        cancelledEvents.Add(wakeEvents.ElementAt(id));

                        // Logged before RemoveAt, while the index still refers to the event being
                        // deleted.
                        controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4057() + wakeEvents.ElementAt(id)?.ToString());

                        // Remove the item from the list
                        wakeEvents.RemoveAt(id);

                        // Remove the row from the datagridview
                        dgvWakeUpTime.Rows.RemoveAt(dgvWakeUpTime.SelectedRows[0].Index);

                        // Double check there is atleast one row in datagridview
                        // before restarting the Expired check timer
                        if (dgvWakeUpTime.Rows.Count > 0)
                        {
                            expiryTimer.Start();
                        }
                        else
                        {
                            controller.SetMonitorEnabled(false);
                        }

                        // After removal the same index holds the following event, if there is one,
                        // and that event is what gets logged.
                        if (wakeEvents != null && wakeEvents.Count > id)
                        {
                            controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4058() + wakeEvents.ElementAt(id)?.ToString() + StringTable.GetString4059());
                        }
                    }

                    // Set outside the row check, so confirming with no row selected still enables
                    // Save.
                    hasChanges = true;
                    buSave.Enabled = true;
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetString4060() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetString4061() + hasChanges.ToString() + StringTable.Separator() + id.ToString());

                MessageBox.Show(StringTable.GetString4060() + err.Message + StringTable.PossibleException(), StringTable.GetString4062()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes the event at list position rowIndex and, if it was shown, its grid row. If
        /// called off the UI thread it re-invokes itself synchronously. Errors are only logged
        /// because the method runs from the timer path.
        /// </summary>
        private void RemoveRowIndex(int rowIndex)
        {
            try
            {
                // Determine if remove row must be run by calling thread on form.
                if (dgvWakeUpTime.InvokeRequired)
                {
                    // De-thread removal of row from wake up time dgv
                    RemoveEventAtHandler RemoveRowGridDelegate = new RemoveEventAtHandler(RemoveRowIndex);
                    // Invoke blocks until the UI thread has removed the row, so callers see the
                    // updated list.
                    this.Invoke(RemoveRowGridDelegate, new object[] { rowIndex });
                }
                else
                {
                    controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4063());
                    // Stop the timer
                    expiryTimer.Stop();

                    // Check if there are any rows stored in the wake event list
                    WakeTimerEvent removedEvent = null;
                    // Stays -1 when the removed event was flagged to be deleted, because it was
                    // never given a grid row.
                    int gridRow = -1;
                    if (wakeEvents.Count > 0)
                    {
                        // Remove the item from the list at index of expired wake time
                        removedEvent = wakeEvents.ElementAt(rowIndex);
                        if (!removedEvent.GetToBeDeleted())
                        {
                            // Converts a list position to a grid row by counting visible events
                            // before it. Example: for list [A flagged, B, C] and rowIndex 2,
                            // Take(2) yields A and B, and only B counts, so the grid row is 1.
                            gridRow = wakeEvents.Take(rowIndex).Count(ev => !ev.GetToBeDeleted());
                        }
                        wakeEvents.RemoveAt(rowIndex);
                    }

                    // Remove the row from the datagridview if not empty
                    if (gridRow >= 0 && dgvWakeUpTime.Rows.Count > 0)
                    {
                        dgvWakeUpTime.Rows.RemoveAt(gridRow);
                    }

                    // Double check there is atleast one row in datagridview
                    // before restarting the Expired check timer
                    if (wakeEvents.Count > 0)
                    {
                        // Restarts the timer only while events remain in the list.
                        expiryTimer.Start();
                    }

                    controller.Logger.Write(ActivityLog.Debug, StringTable.GetString4058() + removedEvent?.ToString() + StringTable.GetString4064());
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetString4065() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetString4066() + rowIndex.ToString());
            }
        }

        /// <summary>
        /// Renumbers IDs as 1, 2, 3 and so on in grid order, writing each number into the hidden
        /// cell and into the list entry at the same position. Only numbers below nextId are
        /// assigned. Example: with nextId 3 and four rows, only the first two rows are renumbered.
        /// </summary>
        private void UpdateRowIndexAndID()
        {
            int i = 1;
            foreach (DataGridViewRow row in dgvWakeUpTime.Rows)
            {
                // Get the current cell
                DataGridViewCell cell = row.Cells[0];

                // Check that the inserted row number is less than the next wake ID.
                if (i < nextId)
                {
                    // Change the ID number of the row in the grid
                    cell.Value = i;

                    // Change the wake ID number of the matching event
                    wakeEvents.ElementAt(i - 1).SetId(i);
                }
                i++;
            }
        }

        private void dgvWakeUpTime_KeyUp(object sender, KeyEventArgs e)
        {
            // Delete acts only when a row is selected. Escape is handled by the form, which sees
            // keys first because KeyPreview is on.
            if (e.KeyCode == Keys.Delete && dgvWakeUpTime.Rows.Count > 0 && dgvWakeUpTime.SelectedRows.Count > 0)
            {
                DeleteRow();
            }
            if (e.KeyCode == Keys.F1)
            {
                AboutDialog();
            }
        }

        private void Btnadd_Click(object sender, EventArgs e)
        {
            AddEvent();
        }

        /// <summary>
        /// Lets another form advance the next new-event ID once it has used the current one.
        /// </summary>
        public void IncrementNextId()
        {
            nextId++;
        }

        private void dgvWakeUpTime_SelectionChanged(object sender, EventArgs e)
        {
            RowValueChanged();
        }

        /// <summary>
        /// Enables Edit and Delete only when the current cell is on a real row. If there is no
        /// current cell, the dereference throws and the exception is only logged, leaving the
        /// buttons as they were.
        /// </summary>
        private void RowValueChanged()
        {
            try
            {
                if (dgvWakeUpTime.Rows.Count == 0)
                {
                    buDelete.Enabled = false;
                    buEdit.Enabled = false;
                }
                else
                {
                    // A current row index equal to the row count points past the last row, so
                    // Edit, Delete and Save are all disabled.
                    if (dgvWakeUpTime.Rows.Count == dgvWakeUpTime.CurrentCell.RowIndex)
                    {
                        buDelete.Enabled = false;
                        buEdit.Enabled = false;
                        buSave.Enabled = false;
                    }
                    else
                    {
                        buDelete.Enabled = true;
                        buEdit.Enabled = true;
                    }
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4067() + err.Message + StringTable.PossibleException());
            }
        }

        /// <summary>
        /// Opens the edit form modally with the shared list and nextId. Example: with this form at
        /// (200, 150), the dialog is placed at (250, 200).
        /// </summary>
        public void AddEvent()
        {
            try
            {
                WakeTimerEditForm addEditTaskInputDialog = new WakeTimerEditForm(this, wakeEvents, nextId);
                dialogX = this.Location.X + dialogOffset;
                dialogY = this.Location.Y + dialogOffset;
                addEditTaskInputDialog.Location = new Point(dialogX, dialogY);
                addEditTaskInputDialog.ShowDialog();
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4068() + err.Message + StringTable.PossibleException());

                MessageBox.Show(StringTable.GetCachedString4068() + err.Message + StringTable.PossibleException(), StringTable.GetCachedString4069()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Off the UI thread it queues itself with BeginInvoke and returns at once. On the UI
        /// thread it rewrites date and time left for visible, unexpired events, removes expired
        /// events and re-sorts the list. The counter current advances only for events without the
        /// to-be-deleted flag, so it tracks the grid row that matches each list entry.
        /// </summary>
        public void RefreshGrid()
        {
            int expiredCount = 0;
            int current = 0;
            try
            {
                // Grid row count captured only for the error log.
                expiredCount = dgvWakeUpTime.Rows.Count;
                List<int> itemsToRemove = new List<int>();

                if (dgvWakeUpTime.InvokeRequired)
                {
                    RefreshGridHandler RefreshDataGridViewDelegates = new RefreshGridHandler(RefreshGrid);
                    this.BeginInvoke(RefreshDataGridViewDelegates);
                }
                else
                {
                    if (wakeEvents != null)
                    {
                        // Turns the main form's monitor on each tick, including after a delete of
                        // the last row turned it off.
                        controller.SetMonitorEnabled(true);
                        int listIndex = 0;
                        foreach (WakeTimerEvent w in wakeEvents)
                        {
                            //If this wake timer event is expired, remove the the row in the datagridview
                            if (w.Expired == true)
                            {
                                // Add the index of the expired wake time to a list to be removed later
                                itemsToRemove.Add(listIndex);
                            }
                            else
                            { // Update dgvWakeUpTime with the next wake times
                                // Grid text is left untouched while CPU watch is enabled.
                                if (!w.GetToBeDeleted() && controller.IsCpuWatchEnabled == false)
                                {
                                    dgvWakeUpTime.Rows[current].Cells[1].Value = w.OccuredDate.ToString(StringTable.GetCachedString4070());
                                    // Seconds are rounded before formatting. Example: 3725.6
                                    // becomes 3726, which displays as 01:02:06.
                                    dgvWakeUpTime.Rows[current].Cells[2].Value = TimeSpan.FromSeconds(Math.Round(w.TimeInSeconds, 0)).ToString();
                                }
                            }
                            if (!w.GetToBeDeleted())
                            {
                                current++;
                            }
                            listIndex++;
                        }

                        // Removes from the highest index down so earlier indexes stay valid.
                        // Example: expired positions 1 and 3 are removed as 3, then 1.
                        for (int k = itemsToRemove.Count - 1; k >= 0; k--)
                        {
                            // Pass the index of the expired wake time to remove the row in the datagridview
                            RemoveRowIndex(itemsToRemove[k]);
                        }
                        // Sort the wake time list to guarantee that the nearest future wake time is the first element (maximum 24hours in the future)
                        wakeEvents.Sort((x, y) => { var result = x.TimeInSeconds.CompareTo(y.TimeInSeconds); if (result == 0) return x.TimeInSeconds.CompareTo(y.TimeInSeconds); else return result; });
                    }
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4071() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetCachedString4072() + current.ToString() + StringTable.Separator() + expiredCount.ToString());
            }
        }

        /// <summary>
        /// Removes every grid row one at a time from the top, marshalling synchronously onto the UI
        /// thread if needed.
        /// </summary>
        public void ClearGrid()
        {
            if (this.InvokeRequired)
            {
                ClearGridHandler ClearTableRow = new ClearGridHandler(ClearGrid);
                this.Invoke(ClearTableRow);
            }
            else
            {
                // The count is read once into y, so the loop runs exactly as many times as there
                // were rows, even though the collection shrinks.
                for (int x = 0, y = this.dgvWakeUpTime.Rows.Count; x < y; x++)
                {
                    dgvWakeUpTime.Rows.Remove(dgvWakeUpTime.Rows[0]);
                }
            }
        }

        //This function adds new wake timer ref to the bottom of the list in the edit dialog
        public void AddWakeTimerEvent(WakeTimerEvent input)
        {
            // Stops the timer so a tick cannot walk the list while it is changed; PopulateGrid
            // restarts it. The new event ends up in time order, not at the bottom, because
            // PopulateGrid sorts the list.
            expiryTimer.Stop();
            // Add the new wake timer reference to the wake timer list
            wakeEvents.Add(input);

            // Desensitise datagridview
            this.dgvWakeUpTime.ClearSelection();

            // Remember the id of the row to select.
            selectedId = input.GetID();

            // Repopulate the datagridview.
            PopulateGrid();

            // Enable the save button
            buSave.Enabled = true;

            // Mark the list as changed
            hasChanges = true;
        }

        /// <summary>
        /// Rebuilds the grid after an existing event has been changed, makes that event's row
        /// current, and marks the list as changed. The list itself is not modified here.
        /// </summary>
        public void SelectEvent(WakeTimerEvent input)
        {
            expiryTimer.Stop();
            // Desensitise datagridview
            this.dgvWakeUpTime.ClearSelection();

            // Remember the id of the row to select.
            selectedId = input.GetID();

            // Repopulate the datagridview.
            PopulateGrid();

            // Enable the save button
            buSave.Enabled = true;

            // Mark the list as changed
            hasChanges = true;
        }

        /// <summary>
        /// Sorts the list, stops the timer, clears the grid, then adds one row per event not
        /// flagged to be deleted and makes the row with ID selectedId current. It re-invokes itself
        /// synchronously when called off the UI thread.
        /// </summary>
        public void PopulateGrid()
        {
            int selectedRow = 0;

            if (this.InvokeRequired)
            {
                PopulateGridHandler refreshDataGridViewDelegates = new PopulateGridHandler(PopulateGrid);
                this.Invoke(refreshDataGridViewDelegates);
            }
            else
            {
                // Sort the wake time list and the datagridview to guarantee that the nearest future wake time is the first element (maximum 24hours in the future).
                wakeEvents.Sort((x, y) => { var result = x.TimeInSeconds.CompareTo(y.TimeInSeconds); if (result == 0) return x.TimeInSeconds.CompareTo(y.TimeInSeconds); else return result; });

                // Stop the timer
                expiryTimer.Stop();

                // Clear the Wake Time grid
                ClearGrid();

                // Add the range which can only be an array of three columns
                string[] row = new string[3];

                if (wakeEvents != null)
                {
                    foreach (WakeTimerEvent w in wakeEvents)
                    {
                        // If the wake timer event is not to be deleted, add it's deails to the datagridview
                        if (!w.GetToBeDeleted())
                        {
                            row[0] = w.GetID().ToString();
                            row[1] = w.OccuredDate.ToString();
                            row[2] = TimeSpan.FromSeconds(Math.Round(w.TimeInSeconds, 0)).ToString();

                            DataGridViewRowCollection rows;
                            rows = dgvWakeUpTime.Rows;
                            rows.Add(row);

                            if (w.GetID() == selectedId)
                            {
                                // selectedRow counts only the rows added so far, so it indexes the
                                // row just added. Column 1 is used because the ID column is
                                // hidden. Setting CurrentCell also raises SelectionChanged, which
                                // re-enables Edit and Delete.
                                dgvWakeUpTime.CurrentCell = dgvWakeUpTime.Rows[selectedRow].Cells[1];
                            }
                            selectedRow++;
                        }
                    }

                    // Make sure to re-enable expiry timer event check when finished.
                    if (wakeEvents.Count > 0)
                    {
                        // Restarts the timer whenever the list has entries, even if all of them
                        // are flagged to be deleted.
                        expiryTimer.Start();
                    }
                    else
                    {
                        expiryTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Disables the main form's monitor during the save. When CPU watch is off, it cancels the
        /// wake timers of removed events and enables those of the remaining events. It then asks
        /// the main form to save, turns the monitor back on and closes. hasChanges is cleared
        /// before Close so FormClosing neither prompts nor restores the originals. On failure the
        /// form stays open.
        /// </summary>
        private void SaveChanges()
        {
            try
            {
                controller.Logger.Write(ActivityLog.Debug, StringTable.GetCachedString4073());
                controller.SetMonitorEnabled(false);

                if(controller.IsCpuWatchEnabled == false)
                {
                    WakeTimerEvent.CancelAllWakeTimers(cancelledEvents);
                    WakeTimerEvent.EnableAllWakeTimers(wakeEvents);
                }
                controller.SaveWakeEventsIfChanged();
                
                controller.SetMonitorEnabled(true);

                hasChanges = false;
                Close();
                controller.Logger.Write(ActivityLog.Debug, StringTable.GetCachedString4074());
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4075() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetCachedString4076() + hasChanges.ToString());

                MessageBox.Show(StringTable.GetCachedString4075() + err.Message + StringTable.PossibleException(), StringTable.GetCachedString4077(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saving requires activation. Otherwise an exception is thrown into the same catch, so the
        /// not-activated message appears in the usual save-error box.
        /// </summary>
        private void SaveChangesBtnClick(object sender, EventArgs e)
        {
            try
            {
                if (controller.IsActivated() == true)
                {
                    SaveChanges();
                }
                else
                {
                    throw new Exception(StringTable.NotActivatedMessage());
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4075() + err.Message + StringTable.PossibleException());

                MessageBox.Show(StringTable.GetCachedString4075() + err.Message + StringTable.PossibleException(), StringTable.GetCachedString4077(),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region MASK_EVENTS

        private void Btnedit_Click(object sender, EventArgs e)
        {
            EditWakeTimeDialog();
        }

        /// <summary>
        /// Opens the edit form modally for the current row, passing the shared list and the current
        /// row index as the position. Nothing happens when no row is selected.
        /// </summary>
        private void EditWakeTimeDialog()
        {
            try
            {
                if (dgvWakeUpTime.SelectedRows.Count > 0)
                {
                    controller.Logger.Write(ActivityLog.Debug, StringTable.GetCachedString4078()
                        + wakeEvents.ElementAt(dgvWakeUpTime.CurrentCell.RowIndex)?.ToString()
                        + StringTable.LogSuffix());

                    // Create a window to edit the selected wake time
                    WakeTimerEditForm addEditTaskInputDialog = new WakeTimerEditForm(this, wakeEvents, dgvWakeUpTime.CurrentCell.RowIndex, true);

                    dialogX = this.Location.X + dialogOffset;
                    dialogY = this.Location.Y + dialogOffset;
                    addEditTaskInputDialog.Location = new Point(dialogX, dialogY);

                    addEditTaskInputDialog.ShowDialog();
                }
            }
            catch (Exception err)
            {
                controller.Logger.Write(ActivityLog.Error, StringTable.GetCachedString4079() + err.Message + StringTable.PossibleException());
                controller.Logger.Write(ActivityLog.State, StringTable.GetCachedString4080() + hasChanges.ToString());

                MessageBox.Show(StringTable.GetCachedString4079() + err.Message + StringTable.PossibleException(), StringTable.GetCachedString4081()
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double-clicking any cell opens the editor for the current row, not the clicked cell's
        /// row.
        /// </summary>
        private void dgvWakeUpTime_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            EditWakeTimeDialog();
        }

        /// <summary>
        /// KeyPreview lets the form see Escape even while the grid has focus; closing goes through
        /// the FormClosing prompt.
        /// </summary>
        private void WakeTimerListForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        #endregion

        #region FORM_OVERRIDE

        /// <summary>
        /// Disposes the designer container when present, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region USER_INTERFACE_MAIN_FORM

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupMain;
        private System.Windows.Forms.GroupBox groupWakeUpTime;
        private System.Windows.Forms.Button buClose;
        private System.Windows.Forms.Button buSave;
        private System.Windows.Forms.Button buDelete;
        private System.Windows.Forms.Button buEdit;
        private System.Windows.Forms.Button buAdd;
        private System.Windows.Forms.DataGridView dgvWakeUpTime;

        /// <summary>
        /// Creates and lays out the grid and the five buttons and wires their events. Layout is
        /// suspended until every property is set, then resumed once.
        /// </summary>
        private void InitComponent()
        {
            groupMain = new GroupBox();
            dgvWakeUpTime = new DataGridView();
            groupWakeUpTime = new GroupBox();
            buClose = new Button();
            buSave = new Button();
            buDelete = new Button();
            buEdit = new Button();
            buAdd = new Button();
            groupMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvWakeUpTime).BeginInit();
            groupWakeUpTime.SuspendLayout();
            SuspendLayout();
            // 
            // groupMain
            // 
            groupMain.Controls.Add(dgvWakeUpTime);
            groupMain.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            groupMain.Location = new System.Drawing.Point(3, 2);
            groupMain.Name = StringTable.GetCachedString4082();
            groupMain.Size = new System.Drawing.Size(283, 102);
            groupMain.TabIndex = 0;
            groupMain.TabStop = false;
            groupMain.Text = StringTable.GetCachedString4083();
            // 
            // dgvWakeUpTime
            // 
            dgvWakeUpTime.AllowUserToAddRows = false;
            dgvWakeUpTime.AllowUserToDeleteRows = false;
            dgvWakeUpTime.AllowUserToOrderColumns = true;
            dgvWakeUpTime.AllowUserToResizeColumns = false;
            dgvWakeUpTime.AllowUserToResizeRows = false;
            dgvWakeUpTime.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvWakeUpTime.BackgroundColor = SystemColors.Control;
            dgvWakeUpTime.BorderStyle = BorderStyle.Fixed3D;
            dgvWakeUpTime.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Together with ReadOnly, this means cell values change only from code, through
            // PopulateGrid and RefreshGrid.
            dgvWakeUpTime.EditMode = DataGridViewEditMode.EditProgrammatically;
            dgvWakeUpTime.Location = new System.Drawing.Point(5, 13);
            dgvWakeUpTime.MultiSelect = false;
            dgvWakeUpTime.Name = StringTable.GetCachedString4084();
            dgvWakeUpTime.ReadOnly = true;
            dgvWakeUpTime.RowTemplate.Height = 24;
            dgvWakeUpTime.Size = new System.Drawing.Size(273, 83);
            dgvWakeUpTime.TabIndex = 0;
            dgvWakeUpTime.CellDoubleClick += new DataGridViewCellEventHandler(dgvWakeUpTime_CellDoubleClick);
            dgvWakeUpTime.SelectionChanged += new System.EventHandler(this.dgvWakeUpTime_SelectionChanged);
            dgvWakeUpTime.KeyUp += new KeyEventHandler(this.dgvWakeUpTime_KeyUp);
            // 
            // groupWakeUpTime
            // 
            groupWakeUpTime.Controls.Add(buClose);
            groupWakeUpTime.Controls.Add(buSave);
            groupWakeUpTime.Controls.Add(buDelete);
            groupWakeUpTime.Controls.Add(buEdit);
            groupWakeUpTime.Controls.Add(buAdd);
            groupWakeUpTime.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            groupWakeUpTime.Location = new System.Drawing.Point(4, 104);
            groupWakeUpTime.Name = StringTable.GetCachedString4085();
            groupWakeUpTime.Size = new System.Drawing.Size(281, 41);
            groupWakeUpTime.TabIndex = 1;
            groupWakeUpTime.TabStop = false;
            groupWakeUpTime.Text = StringTable.ResolveString1535();
            // 
            // buClose
            // 
            buClose.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            buClose.Location = new System.Drawing.Point(224, 14);
            buClose.Name = StringTable.GetCachedString4086();
            buClose.Size = new System.Drawing.Size(53, 23);
            buClose.TabIndex = 4;
            buClose.Text = StringTable.GetString1220();
            buClose.UseVisualStyleBackColor = true;
            // Bound to the Close(object, EventArgs) overload, not to Form.Close directly.
            buClose.Click += new System.EventHandler(this.Close);
            // 
            // buSave
            // 
            buSave.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            buSave.Location = new System.Drawing.Point(169, 14);
            buSave.Name = StringTable.GetCachedString4087();
            buSave.Size = new System.Drawing.Size(53, 23);
            buSave.TabIndex = 3;
            buSave.Text = StringTable.ResolveString1522();
            buSave.UseVisualStyleBackColor = true;
            buSave.Click += new System.EventHandler(this.SaveChangesBtnClick);
            // 
            // buDelete
            // 
            buDelete.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            buDelete.Location = new System.Drawing.Point(114, 14);
            buDelete.Name = StringTable.GetCachedString4088();
            buDelete.Size = new System.Drawing.Size(53, 23);
            buDelete.TabIndex = 2;
            buDelete.Text = StringTable.ResolveString1538();
            buDelete.UseVisualStyleBackColor = true;
            buDelete.Click += new System.EventHandler(this.Btndelete_Click);
            // 
            // buEdit
            // 
            buEdit.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            buEdit.Location = new System.Drawing.Point(59, 14);
            buEdit.Name = StringTable.GetCachedString4089();
            buEdit.Size = new System.Drawing.Size(53, 23);
            buEdit.TabIndex = 1;
            buEdit.Text = StringTable.GetCachedString4090();
            buEdit.UseVisualStyleBackColor = true;
            buEdit.Click += new System.EventHandler(this.Btnedit_Click);
            // 
            // buAdd
            // 
            buAdd.Font = new System.Drawing.Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            buAdd.Location = new System.Drawing.Point(4, 14);
            buAdd.Name = StringTable.GetCachedString4091();
            buAdd.Size = new System.Drawing.Size(53, 23);
            buAdd.TabIndex = 0;
            buAdd.Text = StringTable.GetString2084();
            buAdd.UseVisualStyleBackColor = true;
            buAdd.Click += new System.EventHandler(this.Btnadd_Click);
            // 
            // WakeTimerListForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(289, 148);
            Controls.Add(groupWakeUpTime);
            Controls.Add(groupMain);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            HelpButton = true;
            // Sends key events to the form before the focused control, which the Escape handler
            // relies on.
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetCachedString4092();
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.GetCachedString4093();
            HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.WakeTimerListForm_HelpButtonClicked);
            // FormClosing is not wired here; Load attaches it.
            Load += new System.EventHandler(this.WakeTimerListForm_Load);
            KeyUp += new KeyEventHandler(this.WakeTimerListForm_KeyUp);
            groupMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvWakeUpTime).EndInit();
            groupWakeUpTime.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
