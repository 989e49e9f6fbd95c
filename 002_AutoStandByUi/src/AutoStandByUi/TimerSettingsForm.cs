/*
 * Shows a fixed dialog that lists power options as grid rows, each with a scaled icon, a type, a
 * value, a clickable state button and a link cell, and lets the user switch sleep, hibernate and
 * wake-timer states from it. The caller passes parallel arrays of types, values, images and
 * states. On Load the form copies the current sleep and hibernate times out of
 * ApplicationSettings, adds the extra columns in ConfigureGrid, and then fills the rows in
 * PopulateGrid, which also sizes the grid, button, panel and window to fit the content. A click on
 * a state cell is routed by row type to ToggleSleep, ToggleHibernate or ToggleWakeTimers. These
 * call PowerSettings, save any changed times, ask the owner to reload, and then update the cell's
 * text, colour and tooltips. Closing the form asks the owner to apply power settings, and custom
 * painting draws vertical gradients behind the panel, the close button and the state cells.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AutoStandByPro;
using Localization;

#endregion

namespace AutoStandByUi
{
    /// <summary>
    /// Dialog that reads and changes power timer states through PowerSettings, keeping
    /// ApplicationSettings and the owning MainForm in step with each change.
    /// </summary>
    public class TimerSettingsForm : Form
    {
        /// <summary>
        /// Mode values for optionToShow and optionToUpdate. When optionToShow equals ModeFirst,
        /// Load resets the close button text.
        /// </summary>
        public static int ModeFirst = 0;
        public static int ModeSecond = 1;

        /// <summary>
        /// Gap in pixels between the bottom of the grid and the close button, and between the close
        /// button and the bottom of the panel.
        /// </summary>
        private const int ButtonMargin = 10;

        /// <summary>
        /// Colours for the gradients and grid lines: the panel fades from WindowBackColor to
        /// PanelGradientEndColor, and buttons fade from white to ButtonGradientEndColor.
        /// </summary>
        private static readonly Color CellBackColor = Color.FromArgb(246, 246, 246);
        private static readonly Color WindowBackColor = SystemColors.Window;
        private static readonly Color GridLineColor = Color.FromArgb(214, 214, 214);
        private static readonly Color PanelGradientEndColor = Color.FromArgb(238, 238, 238);
        private static readonly Color ButtonGradientEndColor = Color.FromArgb(232, 232, 232);

        /// <summary>
        /// Optional owner. Every use goes through ?., so a form built without an owner skips
        /// logging, status refresh, settings reload and applying settings on close.
        /// </summary>
        private MainForm mainForm;
        private ApplicationSettings settings;
        /// <summary>
        /// optionToShow is checked once in Load. In the code here, optionToUpdate is read only when
        /// it is written to debug log lines.
        /// </summary>
        private int optionToShow;
        private int optionToUpdate;
        /// <summary>
        /// Parallel per-row inputs. PopulateGrid uses one index for all of them and for the grid
        /// row, so values, states and images must be at least as long as the non-null part of
        /// rowTypes that is displayed.
        /// </summary>
        private string[] rowTypes;
        private string[] rowValues;
        private string[] rowStates;
        private Bitmap[] rowImages;
        /// <summary>
        /// Icons redrawn at 24x24 by ScaleImages, with the same indices as rowImages. Null entries
        /// stay null.
        /// </summary>
        private Bitmap[] scaledRowImages;
        /// <summary>
        /// Working copies of the current hibernate and sleep times, taken from settings in Load.
        /// The PowerSettings apply and enable calls take them by ref and may change them, and the
        /// new values are then written back to settings.
        /// </summary>
        private uint hibernateTimeInSecondsAC;
        private uint hibernateTimeInSecondsDC;
        private uint sleepTimeInSecondsAC;
        private uint sleepTimeInSecondsDC;
        /// <summary>
        /// The designer creates columns 0 to 5. ConfigureGrid then appends the state button column
        /// (index 6), a spacer (index 7) and the link column (index 8). These two indices depend on
        /// that order.
        /// </summary>
        private int stateColumnIndex = 6;
        private int linkColumnIndex = 8;
        /// <summary>
        /// Target given to Process.Start when a link cell is clicked.
        /// </summary>
        private string linkTarget = StringTable.LoadString2587();

        private IContainer components;
        private Button closeButton;
        private Panel panel;
        private DataGridView settingsGrid;
        private DataGridViewImageColumn iconColumn;
        private DataGridViewTextBoxColumn spacerColumn1;
        private DataGridViewTextBoxColumn optionTypeColumn;
        private DataGridViewTextBoxColumn spacerColumn2;
        private DataGridViewTextBoxColumn optionValueColumn;
        private DataGridViewTextBoxColumn spacerColumn3;

        /// <summary>
        /// Parameterless form with empty row arrays and default modes. It has no owner or settings,
        /// so the owner calls are skipped.
        /// </summary>
        public TimerSettingsForm()
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            optionToShow = ModeFirst;
            optionToUpdate = ModeSecond;
            rowTypes = new string[0];
            rowImages = new Bitmap[0];
        }

        /// <summary>
        /// Builds the form without an owner, so every mainForm?. call, including ApplyPowerSettings
        /// on close, does nothing.
        /// </summary>
        public TimerSettingsForm(string title, string[] types, string[] values, Bitmap[] images, string[] states,
            ApplicationSettings applicationSettings)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            Text = title;
            optionToShow = ModeFirst;
            optionToUpdate = ModeSecond;
            rowTypes = types;
            rowValues = values;
            rowImages = images;
            settings = applicationSettings;
            rowStates = states;
        }

        /// <summary>
        /// Full constructor. The owner receives log entries, settings reloads and the
        /// ApplyPowerSettings call on close, and the caller chooses both modes.
        /// </summary>
        public TimerSettingsForm(MainForm owner, string title, string[] types, string[] values, Bitmap[] images,
            ApplicationSettings applicationSettings, string[] states, int showOption, int updateOption)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            Text = title;
            optionToShow = showOption;
            optionToUpdate = updateOption;
            rowTypes = types;
            rowValues = values;
            rowImages = images;
            mainForm = owner;
            settings = applicationSettings;
            rowStates = states;
        }

        /// <summary>
        /// Setting Cancel stops WinForms from switching into its context-help cursor mode after the
        /// title-bar help button runs ShowHelp.
        /// </summary>
        private void TimerSettingsForm_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp();
            e.Cancel = true;
        }

        /// <summary>
        /// Opens the help link through MainForm. The helpSettings text is used only in the debug
        /// entry written when opening fails.
        /// </summary>
        private void ShowHelp()
        {
            var helpSettings = StringTable.HelpSettingsText();
            try
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2588());
                MainForm.OpenHelpLink(this, StringTable.LoadString2589());
            }
            catch (Exception ex)
            {
                // Failures are logged, with the help text as debug detail, and shown to the user.
                // They are never rethrown.
                mainForm?.Logger.Log(ActivityLog.Error,
                    StringTable.LoadString2590() + ex.Message + StringTable.SentenceEnd());
                mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2591() + helpSettings);
                MessageBox.Show(StringTable.LoadString2590() + ex.Message + StringTable.SentenceEnd(),
                    StringTable.HelpErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Load runs the steps in order. It copies the times from settings first because the
        /// toggles pass these copies to PowerSettings. It then runs ConfigureGrid before
        /// PopulateGrid because PopulateGrid writes into the state and link columns that
        /// ConfigureGrid creates.
        /// </summary>
        private void TimerSettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2592());
                if (optionToShow == ModeFirst) closeButton.Text = StringTable.LoadString2593();
                // The copies are taken once. Later toggles update both the copies and settings, so
                // the two stay equal unless a PowerSettings call fails part way.
                hibernateTimeInSecondsAC = settings.HibernateCurrentTimeInSecondsAC;
                hibernateTimeInSecondsDC = settings.HibernateCurrentTimeInSecondsDC;
                sleepTimeInSecondsAC = settings.SleepCurrentTimeInSecondsAC;
                sleepTimeInSecondsDC = settings.SleepCurrentTimeInSecondsDC;
                ConfigureGrid();
                PopulateGrid();
                // The closing handler is attached here and not in InitializeComponent. If an
                // earlier step in this try throws, it is never attached, and closing the form will
                // not call ApplyPowerSettings.
                FormClosing += TimerSettingsForm_FormClosing;
                mainForm?.RefreshStatus();
                // Verbose mode logs both the working copies and the values in settings. They match
                // just after the copy above.
                if (mainForm?.VerboseLogging == true && settings != null)
                    mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2594() +
                                                           optionToShow.ToString() + StringTable.FieldSeparator() +
                                                           optionToUpdate.ToString() + StringTable.FieldSeparator() +
                                                           hibernateTimeInSecondsAC.ToString() + StringTable.FieldSeparator() +
                                                           hibernateTimeInSecondsDC.ToString() + StringTable.FieldSeparator() +
                                                           sleepTimeInSecondsAC.ToString() + StringTable.FieldSeparator() +
                                                           sleepTimeInSecondsDC.ToString() + StringTable.FieldSeparator() +
                                                           settings.HibernateCurrentTimeInSecondsAC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.HibernateCurrentTimeInSecondsDC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.SleepCurrentTimeInSecondsAC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.SleepCurrentTimeInSecondsDC.ToString());
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2595());
            }
            catch (Exception ex)
            {
                // Any failure during setup is logged and shown, and the dialog stays open with
                // whatever rows were built.
                mainForm?.Logger.Log(ActivityLog.Error,
                    StringTable.LoadString2596() + ex.Message + StringTable.SentenceEnd());
                // In this branch the working copies may still be zero if the exception happened
                // before they were copied. The settings check protects the reads of settings
                // below.
                if (settings != null)
                    mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2594() +
                                                           optionToShow.ToString() + StringTable.FieldSeparator() +
                                                           optionToUpdate.ToString() + StringTable.FieldSeparator() +
                                                           hibernateTimeInSecondsAC.ToString() + StringTable.FieldSeparator() +
                                                           hibernateTimeInSecondsDC.ToString() + StringTable.FieldSeparator() +
                                                           sleepTimeInSecondsAC.ToString() + StringTable.FieldSeparator() +
                                                           sleepTimeInSecondsDC.ToString() + StringTable.FieldSeparator() +
                                                           settings.HibernateCurrentTimeInSecondsAC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.HibernateCurrentTimeInSecondsDC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.SleepCurrentTimeInSecondsAC.ToString() +
                                                           StringTable.FieldSeparator() +
                                                           settings.SleepCurrentTimeInSecondsDC.ToString());
                MessageBox.Show(StringTable.LoadString2596() + ex.Message + StringTable.SentenceEnd(),
                    StringTable.LoadString2597(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Adds the runtime columns and visual styling on top of the designer layout. With these
        /// widths the columns total 34+2+100+2+80+2+70+2+60 = 352 pixels, which PopulateGrid later
        /// uses as the grid width.
        /// </summary>
        private void ConfigureGrid()
        {
            // Rows grow to fit wrapped text. This overrides the designer's WrapMode False with
            // True below, so long type or value text breaks across lines.
            settingsGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            settingsGrid.RowHeadersVisible = false;
            settingsGrid.AllowUserToAddRows = false;
            settingsGrid.ColumnHeadersVisible = false;
            settingsGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            settingsGrid.Columns[0].Width = 34;
            settingsGrid.Columns[1].Width = 2;
            settingsGrid.Columns[2].Width = 100;
            settingsGrid.Columns[3].Width = 2;
            settingsGrid.Columns[4].Width = 80;
            settingsGrid.Columns[5].Width = 2;
            // State column added at index 6. Its name is the key PopulateGrid uses to look it up
            // and cast it back to StateButtonColumn.
            var stateColumn = new StateButtonColumn();
            stateColumn.Name = StringTable.LoadString2598();
            stateColumn.Width = 70;
            settingsGrid.Columns.Add(stateColumn);
            var spacerColumn = new DataGridViewTextBoxColumn();
            spacerColumn.MinimumWidth = 2;
            spacerColumn.Width = 2;
            spacerColumn.Name = StringTable.LoadString2599();
            settingsGrid.Columns.Add(spacerColumn);
            var linkColumn = new DataGridViewTextBoxColumn();
            linkColumn.Width = 60;
            linkColumn.Name = StringTable.LoadString2600();
            // The link column looks like a hyperlink through underline and blue text only. The
            // click is handled in SettingsGrid_CellContentClick, and the hand cursor is set in
            // SettingsGrid_MouseMove.
            linkColumn.DefaultCellStyle.Font = new Font(DefaultFont, FontStyle.Underline);
            linkColumn.DefaultCellStyle.ForeColor = Color.Blue;
            settingsGrid.Columns.Add(linkColumn);
            panel.BackColor = WindowBackColor;
            panel.Paint += Panel_Paint;
            settingsGrid.BackgroundColor = WindowBackColor;
            settingsGrid.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            settingsGrid.GridColor = GridLineColor;
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.UseVisualStyleBackColor = false;
            closeButton.BackColor = Color.White;
            closeButton.FlatAppearance.BorderColor = Color.FromArgb(85, 85, 85);
            closeButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(240, 240, 240);
            closeButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(225, 225, 225);
            // The close button background is a bitmap painted once at the button's current size
            // and stretched. If the button is resized later, the image is stretched rather than
            // repainted.
            var buttonBackground = new Bitmap(closeButton.Width, closeButton.Height);
            using (var graphics = Graphics.FromImage(buttonBackground))
            {
                FillButtonGradient(graphics, new Rectangle(0, 0, buttonBackground.Width, buttonBackground.Height));
            }

            closeButton.BackgroundImage = buttonBackground;
            closeButton.BackgroundImageLayout = ImageLayout.Stretch;
            // Attached here, after the columns exist, so the painter can tell the state column
            // apart by stateColumnIndex.
            settingsGrid.CellPainting += SettingsGrid_CellPainting;
            // Padding of 2 left and right and 4 top and bottom. SettingsGrid_CellPainting
            // subtracts it when placing the state-button gradient.
            settingsGrid.DefaultCellStyle.Padding = new Padding(2, 4, 2, 4);
        }

        /// <summary>
        /// Fills the panel with a vertical gradient from the window colour to a light grey.
        /// </summary>
        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            var bounds = panel.ClientRectangle;
            // A zero-width or zero-height rectangle would make the LinearGradientBrush constructor
            // throw, so painting is skipped, for example while the panel is collapsed.
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            // The brush rectangle starts one pixel above the filled area and is two pixels taller,
            // so the filled rows lie strictly inside the span the gradient is defined over.
            using (var brush = new LinearGradientBrush(
                new Rectangle(bounds.X, bounds.Y - 1, bounds.Width, bounds.Height + 2), WindowBackColor,
                PanelGradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// Shared by the close button bitmap and the state cells, so both get the same
        /// white-to-grey fade. It uses the same size guard and one-pixel overhang as Panel_Paint.
        /// </summary>
        private static void FillButtonGradient(Graphics graphics, Rectangle bounds)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0) return;
            using (var brush = new LinearGradientBrush(
                new Rectangle(bounds.X, bounds.Y - 1, bounds.Width, bounds.Height + 2), Color.White,
                ButtonGradientEndColor,
                LinearGradientMode.Vertical))
            {
                graphics.FillRectangle(brush, bounds);
            }
        }

        /// <summary>
        /// Custom painting for every cell. When DataGridViewPainter.TryPaintCell returns false, the
        /// handler returns without setting Handled, and the grid paints the cell itself.
        /// </summary>
        private void SettingsGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (!DataGridViewPainter.TryPaintCell(e, CellBackColor, 1f)) return;
            if (e.ColumnIndex == stateColumnIndex)
            {
                // Places the gradient inside the cell padding. Example: a 70x30 cell loses 1 in
                // height for the bottom grid line, 4 in width and 8 in height for the padding,
                // then 1 on each side from Inflate, which leaves a 64x19 gradient.
                var bounds = e.CellBounds;
                bounds.Height -= 1;
                bounds.X += e.CellStyle.Padding.Left;
                bounds.Y += e.CellStyle.Padding.Top;
                bounds.Width -= e.CellStyle.Padding.Horizontal;
                bounds.Height -= e.CellStyle.Padding.Vertical;
                bounds.Inflate(-1, -1);
                FillButtonGradient(e.Graphics, bounds);
            }

            // Background and SelectionBackground are left out of the paint parts, so the grid does
            // not paint over the gradient or over what TryPaintCell drew.
            e.Paint(e.ClipBounds,
                DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground |
                DataGridViewPaintParts.ContentForeground | DataGridViewPaintParts.ErrorIcon |
                DataGridViewPaintParts.Focus);
            e.Handled = true;
        }

        /// <summary>
        /// Counts the non-null entries in rowTypes. A null type means that slot gets no grid row.
        /// </summary>
        private int CountRows()
        {
            var count = 0;
            foreach (var rowType in rowTypes)
                if (rowType != null)
                    count += 1;
            return count;
        }

        /// <summary>
        /// Adds one grid row for each non-null row type and fills the icon, type, value, state and
        /// link cells. It then sizes the grid to its content and lays out the button, panel and
        /// window around it, since the designer turns the grid's scroll bars off.
        /// </summary>
        private void PopulateGrid()
        {
            var rowIndex = 0;
            var rowCount = CountRows();
            // Must run before the loop, which reads scaledRowImages by row index.
            ScaleImages();
            ((StateButtonColumn)settingsGrid.Columns[StringTable.LoadString2598()]).FlatStyle = FlatStyle.Popup;
            // rowIndex counts positions in the input arrays and is also used as the grid row
            // index, so the two stay equal only while every entry before it has produced a row.
            foreach (var rowType in rowTypes)
            {
                if (rowType != null)
                {
                    settingsGrid.Rows.Add(new DataGridViewRow());
                    settingsGrid.Rows[rowIndex].Cells[0].Value = scaledRowImages[rowIndex];
                    settingsGrid.Rows[rowIndex].Cells[2].Value = rowType;
                    settingsGrid.Rows[rowIndex].Cells[4].Value = rowValues[rowIndex];
                    settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Value = rowStates[rowIndex];
                    // The state text selects the colour: red for Off, orange-red for Default, dark
                    // green for Disabled and any other value. It also selects which explanatory
                    // tooltip, prefixed with the row type, goes on every column except the last.
                    if (rowStates[rowIndex] == StringTable.StateOff())
                    {
                        settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.Red;
                        // Count - 1 excludes the last column. With 9 columns, indices 0 to 7 get
                        // the state tooltip and the link column (index 8) keeps none.
                        foreach (DataGridViewColumn column in settingsGrid.Columns)
                            if (column.Index < settingsGrid.Columns.Count - 1)
                                settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                    rowType + StringTable.LoadString2601();
                    }
                    else if (rowStates[rowIndex] == StringTable.StateDefault())
                    {
                        settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.OrangeRed;
                        foreach (DataGridViewColumn column in settingsGrid.Columns)
                            if (column.Index < settingsGrid.Columns.Count - 1)
                                settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                    rowType + StringTable.LoadString2602();
                    }
                    else if (rowStates[rowIndex] == StringTable.StateDisabled())
                    {
                        // A Sleep row shown as Disabled while both the AC and DC sleep times are
                        // zero gets its state button disabled. SettingsGrid_CellContentClick
                        // checks IsEnabled, so clicks on that button are then ignored.
                        if (rowTypes[rowIndex] == StringTable.SleepRowType() &&
                            settings.SleepCurrentTimeInSecondsAC == 0 && settings.SleepCurrentTimeInSecondsDC == 0)
                        {
                            var cell = (StateButtonCell)settingsGrid.Rows[rowIndex].Cells[stateColumnIndex];
                            cell.SetEnabled(false);
                        }

                        settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                        foreach (DataGridViewColumn column in settingsGrid.Columns)
                            if (column.Index < settingsGrid.Columns.Count - 1)
                                settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                    rowType + StringTable.LoadString2603();
                    }
                    else
                    {
                        settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                        foreach (DataGridViewColumn column in settingsGrid.Columns)
                            if (column.Index < settingsGrid.Columns.Count - 1)
                                settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                    rowType + StringTable.LoadString2604();
                    }

                    // Every displayed row gets the same link text, and every one of these cells
                    // opens the same linkTarget.
                    settingsGrid.Rows[rowIndex].Cells[linkColumnIndex].Value = StringTable.LoadString2605();
                }

                // Incremented even for null types, so that images, values and states keep matching
                // their type's position.
                rowIndex += 1;
            }

            // Row heights are settled here, after all the cell text is set, so that the height
            // total below reflects the wrapped text.
            settingsGrid.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
            var totalHeight = 0;
            foreach (DataGridViewRow row in settingsGrid.Rows) totalHeight += row.Height;
            var totalWidth = 0;
            foreach (DataGridViewColumn column in settingsGrid.Columns) totalWidth += column.Width;
            // One extra pixel in height, so the bottom horizontal grid line of the last row is not
            // clipped. With no scroll bars, this client size is what shows every row.
            settingsGrid.ClientSize = new Size(totalWidth, totalHeight + 1);
            // Centres the button under the grid. Example: grid Left 2, width 352 and button width
            // 67 give X = 2 + (352 - 67) / 2 = 2 + 142 = 144, with integer division.
            closeButton.Location = new Point(settingsGrid.Left + (settingsGrid.Width - closeButton.Width) / 2,
                settingsGrid.Bottom + ButtonMargin);
            // Adding the grid's Left and Top offsets gives the same margin on the right as on the
            // left, and below the button as above the grid.
            panel.ClientSize = new Size(settingsGrid.Right + settingsGrid.Left,
                closeButton.Bottom + settingsGrid.Top + ButtonMargin);
            // The form wraps the panel with the panel's left and top offset on every side, 5
            // pixels with the designer location.
            ClientSize = new Size(panel.Right + panel.Left, panel.Bottom + panel.Top);
        }

        /// <summary>
        /// Re-reads the state text of a row's state cell after a toggle and sets the matching
        /// tooltip on every column except the last, the same way PopulateGrid does.
        /// </summary>
        private void UpdateRowToolTips(int rowIndex, string rowType)
        {
            try
            {
                // A null cell value would throw here. The catch below logs it, and the existing
                // tooltips are kept.
                if (settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Value.ToString() == StringTable.StateOff())
                {
                    foreach (DataGridViewColumn column in settingsGrid.Columns)
                        if (column.Index < settingsGrid.Columns.Count - 1)
                            settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                rowType + StringTable.LoadString2601();
                }
                else if (settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Value.ToString() ==
                         StringTable.StateDefault())
                {
                    foreach (DataGridViewColumn column in settingsGrid.Columns)
                        if (column.Index < settingsGrid.Columns.Count - 1)
                            settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                rowType + StringTable.LoadString2602();
                }
                else if (settingsGrid.Rows[rowIndex].Cells[stateColumnIndex].Value.ToString() ==
                         StringTable.StateDisabled())
                {
                    foreach (DataGridViewColumn column in settingsGrid.Columns)
                        if (column.Index < settingsGrid.Columns.Count - 1)
                            settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                rowType + StringTable.LoadString2603();
                }
                else
                {
                    foreach (DataGridViewColumn column in settingsGrid.Columns)
                        if (column.Index < settingsGrid.Columns.Count - 1)
                            settingsGrid.Rows[rowIndex].Cells[column.Index].ToolTipText =
                                rowType + StringTable.LoadString2604();
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, never shown, because this runs as a follow-up step
                // inside the toggle handlers.
                mainForm?.Logger.Log(ActivityLog.Error,
                    StringTable.LoadString2606() + ex.Message + StringTable.SentenceEnd());
                mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2594() + rowIndex.ToString() +
                                                       StringTable.FieldSeparator() + stateColumnIndex.ToString() +
                                                       StringTable.FieldSeparator() + rowType);
            }
        }

        /// <summary>
        /// Builds scaledRowImages, the same length as rowImages, drawing each non-null image into a
        /// new 24x24 ARGB bitmap with high-quality resampling.
        /// </summary>
        private void ScaleImages()
        {
            var index = 0;
            // A new array is allocated on every call, so earlier scaled bitmaps are simply
            // replaced.
            scaledRowImages = new Bitmap[rowImages.Length];
            var width = 24;
            var height = 24;
            foreach (var image in rowImages)
            {
                if (image != null)
                {
                    scaledRowImages[index] = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                    using (var graphics = Graphics.FromImage(scaledRowImages[index]))
                    {
                        graphics.CompositingQuality = CompositingQuality.HighQuality;
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        // The source is drawn stretched to exactly 24x24, so a non-square image
                        // loses its aspect ratio.
                        graphics.DrawImage(rowImages[index], 0, 0, width, height);
                    }
                }

                index += 1;
            }
        }

        /// <summary>
        /// Runs on every close, whether by the button, Escape or the title bar, and asks the owner
        /// to apply the power settings.
        /// </summary>
        private void TimerSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                mainForm?.ApplyPowerSettings();
            }
            catch (Exception ex)
            {
                mainForm?.Logger.Log(ActivityLog.Error,
                    StringTable.LoadString2607() + ex.Message + StringTable.SentenceEnd());
                MessageBox.Show(StringTable.LoadString2607() + ex.Message + StringTable.SentenceEnd(),
                    StringTable.LoadString2597(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so these keys reach the form even while the
        /// grid has focus. Escape closes the form through the normal closing path.
        /// </summary>
        private void TimerSettingsForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else if (e.KeyCode == Keys.F1) ShowHelp();
        }

        /// <summary>
        /// Clearing the selection every time it changes keeps any row from showing as highlighted.
        /// </summary>
        private void SettingsGrid_SelectionChanged(object sender, EventArgs e)
        {
            settingsGrid.ClearSelection();
        }

        /// <summary>
        /// Handles clicks on button and link content. A state cell that is enabled sends the click
        /// to the toggle for that row's type, and a link cell opens linkTarget.
        /// </summary>
        private void SettingsGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The cast is done before the column check, so it runs for a click in any column
                // of the row.
                var cell = (StateButtonCell)settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex];
                // Row types other than Sleep, Hibernate and WakeTimers fall through with no
                // action.
                if (e.ColumnIndex == stateColumnIndex && cell.IsEnabled())
                {
                    var rowType = rowTypes[e.RowIndex];
                    if (rowType == StringTable.SleepRowType())
                    {
                        mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2608());
                        ToggleSleep(cell, e);
                    }
                    else if (rowType == StringTable.HibernateRowType())
                    {
                        mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2609());
                        ToggleHibernate(cell, e);
                    }
                    else if (rowType == StringTable.WakeTimersRowType())
                    {
                        mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2610());
                        ToggleWakeTimers(cell, e);
                    }
                }

                // Process.Start receives linkTarget directly. Any exception it throws is caught
                // below and shown.
                if (e.ColumnIndex == linkColumnIndex) Process.Start(linkTarget);
                if (mainForm?.VerboseLogging == true)
                    mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2611() +
                                                           e.RowIndex.ToString() + StringTable.FieldSeparator() +
                                                           stateColumnIndex.ToString() + StringTable.FieldSeparator() +
                                                           rowTypes[e.RowIndex] + StringTable.FieldSeparator() +
                                                           e.ColumnIndex.ToString());
            }
            catch (Exception ex)
            {
                // Every failure, including one from a toggle method, ends here with a log entry
                // and an error box. The grid keeps whatever state it had reached.
                mainForm?.Logger.Log(ActivityLog.Error,
                    StringTable.LoadString2612() + ex.Message + StringTable.SentenceEnd());
                // The debug detail reads rowTypes[e.RowIndex] again, so it can itself throw if the
                // row index was the cause of the failure.
                if (e != null)
                    mainForm?.Logger.Log(ActivityLog.Debug,
                        StringTable.LoadString2611() + e.RowIndex.ToString() + StringTable.FieldSeparator() +
                        stateColumnIndex.ToString() + StringTable.FieldSeparator() + rowTypes[e.RowIndex] +
                        StringTable.FieldSeparator() + e.ColumnIndex.ToString());
                MessageBox.Show(StringTable.LoadString2612() + ex.Message + StringTable.SentenceEnd(),
                    StringTable.LoadString2613(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Moves hibernate through its states based on the cell text. Off runs TryEnableHibernate.
        /// Default applies the timer values and shows Enabled. Any other text restores the defaults
        /// and shows Off, which also turns the WakeTimers row to Off.
        /// </summary>
        private void ToggleHibernate(StateButtonCell cell, DataGridViewCellEventArgs e)
        {
            if (cell.Value.ToString() == StringTable.StateOff())
            {
                // On success TryEnableHibernate has already updated this row's text, colour and
                // tooltips through FindRowIndex.
                if (TryEnableHibernate())
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2614());
                    MessageBox.Show(StringTable.LoadString2614(), StringTable.LoadString2615(),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2616());
                    MessageBox.Show(StringTable.LoadString2616(), StringTable.ErrorCaption(),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (cell.Value.ToString() == StringTable.StateDefault())
            {
                // The times pass by ref. PowerSettings may write back the values it applied, and
                // those are then saved and reloaded by the owner.
                if (PowerSettings.ApplyHibernateTimes(ref hibernateTimeInSecondsAC, ref hibernateTimeInSecondsDC))
                {
                    settings.HibernateCurrentTimeInSecondsAC = hibernateTimeInSecondsAC;
                    settings.HibernateCurrentTimeInSecondsDC = hibernateTimeInSecondsDC;
                    settings.Save();
                    mainForm?.LoadSettings();
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2617());
                    MessageBox.Show(StringTable.LoadString2617(), StringTable.LoadString2615(),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateEnabled();
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                }
                else
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2618());
                    MessageBox.Show(StringTable.LoadString2618(), StringTable.ErrorCaption(),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (PowerSettings.RestoreHibernateDefaults(hibernateTimeInSecondsAC, hibernateTimeInSecondsDC))
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2619());
                MessageBox.Show(StringTable.LoadString2619(), StringTable.LoadString2620(), MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateOff();
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.Red;
                // Hibernate is turned off here, so the WakeTimers row is shown as Off too, even
                // though no wake-timer call is made.
                var wakeTimersRow = FindRowIndex(StringTable.WakeTimersRowType());
                if (wakeTimersRow >= 0)
                {
                    settingsGrid.Rows[wakeTimersRow].Cells[stateColumnIndex].Value = StringTable.StateOff();
                    settingsGrid.Rows[wakeTimersRow].Cells[stateColumnIndex].Style.ForeColor = Color.Red;
                    UpdateRowToolTips(wakeTimersRow, StringTable.WakeTimersRowType());
                }
            }
            else
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2621());
                MessageBox.Show(StringTable.LoadString2621(), StringTable.LoadString2622(),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The tooltip is refreshed from the cell's current text whichever branch ran,
            // including the failure branches that left the text unchanged.
            UpdateRowToolTips(e.RowIndex, StringTable.HibernateRowType());
            // cell.Value is read after the update, so the log records the new state.
            if (mainForm?.VerboseLogging == true)
                mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2623() + cell.Value.ToString() +
                                                       StringTable.FieldSeparator() +
                                                       hibernateTimeInSecondsAC.ToString() +
                                                       StringTable.FieldSeparator() +
                                                       hibernateTimeInSecondsDC.ToString() +
                                                       StringTable.FieldSeparator() + e.RowIndex.ToString() +
                                                       StringTable.FieldSeparator() + stateColumnIndex.ToString());
        }

        /// <summary>
        /// Returns the index of the first row whose type equals rowType, or -1. Example: types
        /// {Sleep, Hibernate, WakeTimers} give 2 for WakeTimers. The loop stops at the smaller of
        /// the grid row count and the array length.
        /// </summary>
        private int FindRowIndex(string rowType)
        {
            for (var index = 0; index < settingsGrid.Rows.Count && index < rowTypes.Length; index++)
                if (rowTypes[index] == rowType)
                    return index;
            return -1;
        }

        /// <summary>
        /// Turns hibernate on through PowerSettings. It returns false and changes nothing when that
        /// fails. On success it saves the new times, reloads the owner and marks the Hibernate row
        /// Enabled, whichever row was clicked.
        /// </summary>
        private bool TryEnableHibernate()
        {
            if (!PowerSettings.EnableHibernate(ref hibernateTimeInSecondsAC, ref hibernateTimeInSecondsDC))
                return false;
            settings.HibernateCurrentTimeInSecondsAC = hibernateTimeInSecondsAC;
            settings.HibernateCurrentTimeInSecondsDC = hibernateTimeInSecondsDC;
            settings.Save();
            mainForm?.LoadSettings();
            // Called from both the hibernate and wake-timer handlers, so the Hibernate row is
            // located by type and not taken from the click event.
            var hibernateRow = FindRowIndex(StringTable.HibernateRowType());
            if (hibernateRow >= 0)
            {
                settingsGrid.Rows[hibernateRow].Cells[stateColumnIndex].Value = StringTable.StateEnabled();
                settingsGrid.Rows[hibernateRow].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                UpdateRowToolTips(hibernateRow, StringTable.HibernateRowType());
            }

            return true;
        }

        /// <summary>
        /// Off turns wake timers on. If hibernate is off, it first asks whether hibernate may be
        /// enabled as well. Any other state turns wake timers off. Declining or failing to enable
        /// hibernate returns early, so tooltips and the verbose log are skipped.
        /// </summary>
        private void ToggleWakeTimers(StateButtonCell cell, DataGridViewCellEventArgs e)
        {
            if (cell.Value.ToString() == StringTable.StateOff())
            {
                // Wake timers are only enabled while hibernate is on, so a Yes answer runs
                // TryEnableHibernate, which also updates the Hibernate row.
                if (!PowerSettings.IsHibernateEnabled())
                {
                    if (MessageBox.Show(StringTable.LoadString2624(), StringTable.LoadString2625(),
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2626());
                        return;
                    }

                    if (!TryEnableHibernate())
                    {
                        mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2627());
                        MessageBox.Show(StringTable.LoadString2627(), StringTable.LoadString2628(),
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2629());
                }

                if (PowerSettings.EnableWakeTimers())
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2630());
                    MessageBox.Show(StringTable.LoadString2630(), StringTable.LoadString2631(),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateEnabled();
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                }
                else
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2632());
                    MessageBox.Show(StringTable.LoadString2632(), StringTable.LoadString2628(),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (PowerSettings.DisableWakeTimers())
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2633());
                MessageBox.Show(StringTable.LoadString2633(), StringTable.LoadString2634(), MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateOff();
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.Red;
            }
            else
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2635());
                MessageBox.Show(StringTable.LoadString2635(), StringTable.LoadString2636(),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            UpdateRowToolTips(e.RowIndex, StringTable.WakeTimersRowType());
            if (mainForm?.VerboseLogging == true)
                mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2637() + cell.Value.ToString() +
                                                       StringTable.FieldSeparator() + e.RowIndex.ToString() +
                                                       StringTable.FieldSeparator() + stateColumnIndex.ToString());
        }

        /// <summary>
        /// Sleep has two shown states. Default applies the sleep timer values and shows Disabled in
        /// dark green. Any other text, Off included, restores the defaults and shows Default in
        /// orange-red.
        /// </summary>
        private void ToggleSleep(StateButtonCell cell, DataGridViewCellEventArgs e)
        {
            if (cell.Value.ToString() == StringTable.StateDefault())
            {
                // Like hibernate, the times are passed by ref. On success the values PowerSettings
                // leaves in them are saved to settings and reloaded by the owner.
                if (PowerSettings.ApplySleepTimes(ref sleepTimeInSecondsAC, ref sleepTimeInSecondsDC))
                {
                    settings.SleepCurrentTimeInSecondsAC = sleepTimeInSecondsAC;
                    settings.SleepCurrentTimeInSecondsDC = sleepTimeInSecondsDC;
                    settings.Save();
                    mainForm?.LoadSettings();
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2638());
                    MessageBox.Show(StringTable.LoadString2638(), StringTable.LoadString2639(),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateDisabled();
                    settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.DarkGreen;
                }
                else
                {
                    mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2640());
                    MessageBox.Show(StringTable.LoadString2640(), StringTable.LoadString2641(),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (PowerSettings.RestoreSleepDefaults(sleepTimeInSecondsAC, sleepTimeInSecondsDC))
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2642());
                MessageBox.Show(StringTable.LoadString2642(), StringTable.LoadString2643(), MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Value = StringTable.StateDefault();
                settingsGrid.Rows[e.RowIndex].Cells[stateColumnIndex].Style.ForeColor = Color.OrangeRed;
            }
            else
            {
                mainForm?.Logger.Log(ActivityLog.Info, StringTable.LoadString2644());
                MessageBox.Show(StringTable.LoadString2644(), StringTable.LoadString2645(),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            UpdateRowToolTips(e.RowIndex, StringTable.SleepRowType());
            if (mainForm?.VerboseLogging == true)
                mainForm?.Logger.Log(ActivityLog.Debug, StringTable.LoadString2646() + cell.Value.ToString() +
                                                       StringTable.FieldSeparator() + sleepTimeInSecondsAC.ToString() +
                                                       StringTable.FieldSeparator() + sleepTimeInSecondsDC.ToString() +
                                                       StringTable.FieldSeparator() + e.RowIndex.ToString() +
                                                       StringTable.FieldSeparator() + stateColumnIndex.ToString());
        }

        /// <summary>
        /// Shows a hand cursor only while the pointer is over the link column. HitTest returns
        /// column -1 outside cells, which gives the arrow.
        /// </summary>
        private void SettingsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if (settingsGrid.HitTest(e.X, e.Y).ColumnIndex == linkColumnIndex)
                Cursor = Cursors.Hand;
            else
                Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Disposes the designer component container. The bitmaps built in ConfigureGrid and
        /// ScaleImages are not in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed parts of the dialog: the read-only grid with its six designer columns
        /// (icon, spacer, type, spacer, value, spacer), the close button, the bordered panel and
        /// the form options (fixed dialog, help button, key preview, centred on the parent).
        /// ConfigureGrid later appends three more columns and overrides several of these styles,
        /// and PopulateGrid replaces these sizes and locations to fit the content.
        /// </summary>
        private void InitializeComponent()
        {
            var alternatingRowsStyle = new DataGridViewCellStyle();
            var columnHeadersStyle = new DataGridViewCellStyle();
            var defaultCellStyle = new DataGridViewCellStyle();
            closeButton = new Button();
            panel = new Panel();
            settingsGrid = new DataGridView();
            iconColumn = new DataGridViewImageColumn();
            spacerColumn1 = new DataGridViewTextBoxColumn();
            optionTypeColumn = new DataGridViewTextBoxColumn();
            spacerColumn2 = new DataGridViewTextBoxColumn();
            optionValueColumn = new DataGridViewTextBoxColumn();
            spacerColumn3 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(settingsGrid)).BeginInit();
            SuspendLayout();
            closeButton.Location = new Point(100, 102);
            closeButton.Margin = new Padding(2);
            closeButton.Name = StringTable.LoadString2647();
            closeButton.Size = new Size(67, 22);
            closeButton.TabIndex = 0;
            closeButton.Text = StringTable.LoadString2593();
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += CloseButton_Click;
            settingsGrid.AllowUserToResizeColumns = false;
            settingsGrid.AllowUserToResizeRows = false;
            alternatingRowsStyle.BackColor = SystemColors.Window;
            settingsGrid.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            settingsGrid.BackgroundColor = SystemColors.Window;
            settingsGrid.BorderStyle = BorderStyle.None;
            columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeadersStyle.BackColor = SystemColors.Window;
            columnHeadersStyle.Font = new Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(161)));
            columnHeadersStyle.ForeColor = SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = SystemColors.Control;
            columnHeadersStyle.WrapMode = DataGridViewTriState.True;
            settingsGrid.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            settingsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            settingsGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                iconColumn,
                spacerColumn1,
                optionTypeColumn,
                spacerColumn2,
                optionValueColumn,
                spacerColumn3
            });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font(StringTable.GetString1226(), 8.25F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(161)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            settingsGrid.DefaultCellStyle = defaultCellStyle;
            settingsGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            settingsGrid.Location = new Point(2, 3);
            settingsGrid.MultiSelect = false;
            settingsGrid.Name = StringTable.LoadString2648();
            settingsGrid.ReadOnly = true;
            settingsGrid.RowHeadersVisible = false;
            settingsGrid.ScrollBars = ScrollBars.None;
            settingsGrid.Size = new Size(244, 94);
            settingsGrid.TabIndex = 1;
            settingsGrid.CellContentClick += SettingsGrid_CellContentClick;
            settingsGrid.SelectionChanged += SettingsGrid_SelectionChanged;
            settingsGrid.MouseMove += SettingsGrid_MouseMove;
            iconColumn.FillWeight = 32F;
            iconColumn.HeaderText = StringTable.LoadString2649();
            iconColumn.Name = StringTable.LoadString2650();
            iconColumn.ReadOnly = true;
            iconColumn.Resizable = DataGridViewTriState.False;
            iconColumn.Width = 32;
            spacerColumn1.HeaderText = StringTable.LoadString2651();
            spacerColumn1.MinimumWidth = 2;
            spacerColumn1.Name = StringTable.LoadString2651();
            spacerColumn1.ReadOnly = true;
            optionTypeColumn.HeaderText = StringTable.GetString1369();
            optionTypeColumn.Name = StringTable.LoadString2652();
            optionTypeColumn.ReadOnly = true;
            optionTypeColumn.Resizable = DataGridViewTriState.False;
            optionTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            spacerColumn2.HeaderText = StringTable.LoadString2653();
            spacerColumn2.MinimumWidth = 2;
            spacerColumn2.Name = StringTable.LoadString2653();
            spacerColumn2.ReadOnly = true;
            optionValueColumn.HeaderText = StringTable.LoadString2654();
            optionValueColumn.Name = StringTable.LoadString2654();
            optionValueColumn.ReadOnly = true;
            spacerColumn3.HeaderText = StringTable.LoadString2655();
            spacerColumn3.MinimumWidth = 2;
            spacerColumn3.Name = StringTable.LoadString2655();
            spacerColumn3.ReadOnly = true;
            panel.BackColor = SystemColors.Window;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Controls.Add(settingsGrid);
            panel.Controls.Add(closeButton);
            panel.Location = new Point(5, 5);
            panel.Name = StringTable.LoadString2057();
            panel.Size = new Size(249, 127);
            panel.TabIndex = 3;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Control;
            ClientSize = new Size(259, 137);
            Controls.Add(panel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            KeyPreview = true;
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.LoadString2656();
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = StringTable.LoadString2656();
            HelpButtonClicked += TimerSettingsForm_HelpButtonClicked;
            Load += TimerSettingsForm_Load;
            KeyUp += TimerSettingsForm_KeyUp;
            ((ISupportInitialize)(settingsGrid)).EndInit();
            ResumeLayout(false);
        }
    }
}
