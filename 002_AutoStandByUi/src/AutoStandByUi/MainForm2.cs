/*
 * Edits the rule lists of named profiles and writes the whole profile list back to the host's
 * profile file. The constructor deep-copies the host's profiles, picks the enabled one and
 * deep-copies its rules. The grid then mirrors that working list row for row: a rule's Id equals
 * its 1-based position, so row index, list index and Id minus one all name the same rule, and
 * every insert, delete and move renumbers to keep that true. Rule, profile and schedule edits call
 * MarkChanged, and nothing reaches disk until SaveAndClose, SaveAndApply or an export serialises
 * the list. While a rule dialog is open this form and the host are disabled, and ReenableHost
 * turns both back on.
 */
using AutoStandByPro;
using Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using RuleStatusHelper = AutoStandByUi.Pair.RuleStatusHelper;

namespace AutoStandByUi
{
    public class MainForm2 : Form
    {
        /// <summary>
        /// The owning main window. Every log call, colour, path and monitoring call in this class
        /// goes through it, so it must be set before the form loads; the parameterless constructor
        /// leaves it null.
        /// </summary>
        public MainForm Host;
        /// <summary>
        /// MainWindow and Context both return this same Host reference under other names.
        /// </summary>
        public MainForm MainWindow => this.Host;
        public MainForm Context => this.Host;

        /// <summary>
        /// Id to give the next added rule. FillGrid leaves it at the row count plus one (three
        /// rules leave 4), AddRule raises it and RemoveRuleAt lowers it. RenumberRows and MoveRule
        /// only renumber rows whose 1-based position is below it, so it must be current before they
        /// run.
        /// </summary>
        int nextRuleId;
        /// <summary>
        /// The MainForm3 editor opened most recently by OpenNewRuleDialog or EditSelectedRule.
        /// </summary>
        MainForm3 ruleDialog;
        /// <summary>
        /// Direction codes for MoveRule: moveUp is 1 and moveDown keeps the int default of 0, and
        /// MoveRule compares its argument with each in turn.
        /// </summary>
        int moveUp = 1;
        int moveDown;

        /// <summary>
        /// Public unsaved-changes flag. MarkChanged sets it; ClearChanged, SaveAndClose and
        /// SetDirtyFlag clear or set it. OnFormClosing asks before discarding when it is true and
        /// the user is closing.
        /// </summary>
        public Boolean HasUnsavedChanges;

        /// <summary>
        /// Working deep copy of every profile. The host's own list is not touched by edits here;
        /// only a save writes this list to disk.
        /// </summary>
        List<Profile> profiles;
        /// <summary>
        /// The profile from profiles that Profile.GetEnabledProfile returned. LoadEnabledProfile
        /// replaces it after each switch, create, delete, import or reload, and MergeProfile
        /// assigns it directly.
        /// </summary>
        Profile currentProfile;

        /// <summary>
        /// Working copy of currentProfile's rules, in grid order. It reaches the profile only
        /// through currentProfile.SetRules, which switching, creating, importing, exporting and
        /// saving each call before they act.
        /// </summary>
        List<Rule> rules;
        /// <summary>
        /// Rule that OpenNewRuleDialog builds with the next Id and hands to the editor; AddRule
        /// appends this same object to rules, so AddRule depends on this field having been set
        /// first.
        /// </summary>
        Rule newRule;
        /// <summary>
        /// Copied from Host.isElevated when the main constructor runs.
        /// </summary>
        public bool HostAutoSave;

        /// <summary>
        /// Cell font size in points; SetupGrid makes the header 0.5 points larger and bold.
        /// </summary>
        int gridFontSize = 9;
        /// <summary>
        /// Same font family string the designer code uses for every control, so grid fonts built at
        /// run time match the rest of the form.
        /// </summary>
        string gridFontName = StringTable.GetString1226();
        /// <summary>
        /// Scratch position for the next dialog, recomputed each time a rule editor or period
        /// editor is about to open.
        /// </summary>
        int dialogX;
        int dialogY;
        /// <summary>
        /// Pixel offset used both when placing dialogs and in the docking test of
        /// OnLocationChanged.
        /// </summary>
        int dialogOffset = 50;
        /// <summary>
        /// How far, in pixels, past the host's right edge and below its top the docking test still
        /// snaps; public so the host can change them.
        /// </summary>
        public int SnapXTolerance = 30;
        public int SnapYTolerance = 30;
        /// <summary>
        /// True only after SaveAndApply has written the file; OnFormClosing then asks whether to
        /// restart monitoring. MarkChanged and ClearChanged reset it, which is why SaveAndApply
        /// sets it after its own ClearChanged call.
        /// </summary>
        bool restartPending;

        /// <summary>
        /// Schedule editor shown modally by the custom active and custom inactive menu items.
        /// </summary>
        PeriodEditorForm periodEditor;

        IContainer components;
        Button editButton;
        Button deleteButton;
        Button newButton;
        GroupBox rulesGroupBox;
        DataGridView rulesGrid;
        GroupBox ruleActionsGroupBox;
        Button toggleButton;
        Button moveDownButton;
        Button moveUpButton;
        GroupBox saveGroupBox;
        Button reloadButton;
        Button closeButton;
        Button saveButton;
        MenuStrip menuStrip;
        ToolStripMenuItem fileMenuItem;
        ToolStripMenuItem switchProfileMenuItem;
        ToolStripMenuItem placeholderProfileMenuItem;
        ToolStripMenuItem newProfileMenuItem;
        ToolStripSeparator fileSeparator1;
        ToolStripMenuItem exitMenuItem;
        ToolStripMenuItem profileMenuItem;
        ToolStripMenuItem renameProfileMenuItem;
        ToolStripMenuItem deleteProfileMenuItem;
        ToolStripSeparator fileSeparator2;
        ToolStripMenuItem enableMenuItem;
        ToolStripMenuItem enableAllMenuItem;
        ToolStripMenuItem enableSelectedMenuItem;
        ToolStripMenuItem disableMenuItem;
        ToolStripMenuItem disableAllMenuItem;
        ToolStripMenuItem disableSelectedMenuItem;
        ToolStripSeparator profileSeparator1;
        ToolStripMenuItem deleteRulesMenuItem;
        ToolStripMenuItem deleteAllMenuItem;
        ToolStripMenuItem deleteSelectedMenuItem;
        ToolStripSeparator profileSeparator2;
        ToolStripMenuItem importProfileMenuItem;
        ToolStripMenuItem exportProfileMenuItem;
        ToolStripMenuItem exportAllMenuItem;
        ToolStripMenuItem importAllMenuItem;
        ToolStripMenuItem mergeProfileMenuItem;
        ToolStripSeparator fileSeparator3;
        ToolStripMenuItem applyMenuItem;
        ToolStripMenuItem statusMenuItem;
        ToolStripMenuItem alwaysActiveMenuItem;
        ToolStripMenuItem alwaysInactiveMenuItem;
        ToolStripSeparator statusSeparator;
        ToolStripMenuItem activeDuringMenuItem;
        ToolStripMenuItem activeWeekdaysMenuItem;
        ToolStripMenuItem activeWeekendsMenuItem;
        ToolStripSeparator activeSeparator;
        ToolStripMenuItem activeCustomMenuItem;
        ToolStripMenuItem inactiveDuringMenuItem;
        ToolStripMenuItem inactiveWeekdaysMenuItem;
        ToolStripMenuItem inactiveWeekendsMenuItem;
        ToolStripSeparator inactiveSeparator;
        ToolStripMenuItem inactiveCustomMenuItem;
        Label profileStatusLabel;

        /// <summary>
        /// Builds the controls only; Host, profiles and rules stay unset, so Host must be assigned
        /// before the form loads because OnFormLoad and every handler use it. The font, drop-down
        /// and image helpers run after InitializeComponent so the controls they are given already
        /// exist.
        /// </summary>
        public MainForm2()
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            ImageScaling.ApplyImageScaling(this.menuStrip);
            // The closing handler is wired here rather than in the designer code, so both
            // constructors carry this line.
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
        }
        /// <summary>
        /// Main constructor: copies the host's profile list so edits stay local until saved, then
        /// loads the enabled profile. LoadEnabledProfile throws when no profile is enabled, and
        /// nothing here catches it, so construction fails in that case.
        /// </summary>
        public MainForm2(MainForm host, List<Profile> profileList)
        {
            InitializeComponent();
            FontScaler.ApplyFontToForm(this);
            ComboBoxAutoWidth.HookDropDown(this);
            ImageScaling.ApplyImageScaling(this.menuStrip);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);

            this.Host = host;
            // Deep copy by serialisation round-trip, so changes made in this form do not reach
            // profileList.
            this.profiles = CloneProfiles(profileList);
            // Has to follow InitializeComponent because it writes profileMenuItem.Text.
            this.LoadEnabledProfile();
            HostAutoSave = Host.isElevated;
        }

        /// <summary>
        /// Re-reads the profile file at Host.profilePath, the same path the save methods write, and
        /// deep-copies the result, discarding every working edit. Callers must then run
        /// LoadEnabledProfile and refresh the menu and grid, since currentProfile and rules still
        /// point into the old list.
        /// </summary>
        void LoadProfilesFromDisk()
        {
            this.profiles = this.Host.LoadListGz<Profile>(this.Host.profilePath);
            this.profiles = CloneProfiles(this.profiles);
        }
        /// <summary>
        /// Points currentProfile at the enabled profile, puts its name on the top-level Profile
        /// menu and loads a copy of its rules. Throws when Profile.GetEnabledProfile returns null;
        /// every caller except the constructor is inside its own try block, which reports the
        /// failure.
        /// </summary>
        void LoadEnabledProfile()
        {
            this.currentProfile = Profile.GetEnabledProfile(this.profiles);
            if (this.currentProfile == null)
            {
                throw new Exception(StringTable.fI());
            }
            this.rules = this.currentProfile.GetRules();
            profileMenuItem.Text = this.currentProfile.GetName();

            // Cloning detaches the working list from the profile, so deletes, moves and toggles do
            // not alter the stored profile until SetRules hands the list back.
            this.rules = CloneRules(this.rules);
        }

        /// <summary>
        /// Deep copy through BinaryFormatter: serialise the list into a memory stream, rewind, and
        /// deserialise a new object graph. Every type reachable from the list must be serialisable
        /// or Serialize throws; an empty list comes back as a new empty list.
        /// </summary>
        public List<Rule> CloneRules(List<Rule> source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                // The rewind is required because Deserialize reads from the current position,
                // which Serialize left at the end of the stream.
                stream.Seek(0, SeekOrigin.Begin);
                return (List<Rule>)formatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// Same round-trip for whole profiles, rules included; used by the constructor,
        /// LoadProfilesFromDisk and SaveAndApply.
        /// </summary>
        public List<Profile> CloneProfiles(List<Profile> source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Seek(0, SeekOrigin.Begin);
                return (List<Profile>)formatter.Deserialize(stream);
            }
        }

        /// <summary>
        /// Undoes the lock set when a rule editor opens: OpenNewRuleDialog and EditSelectedRule
        /// disable this form and the host and set wakeRequested, and this turns both forms back on
        /// and clears that flag.
        /// </summary>
        public void ReenableHost()
        {
            this.Enabled = true;
            this.Host.Enabled = true;
            this.Host.wakeRequested = false;
        }

        /// <summary>
        /// Cancelling the event keeps WinForms from entering its built-in context-help mode after
        /// the title-bar help button is pressed, so only ShowHelp runs.
        /// </summary>
        private void OnHelpButtonClicked(object sender, CancelEventArgs e)
        {
            this.ShowHelp();
            e.Cancel = true;
        }

        /// <summary>
        /// Shared by the help button and F1 through OnFormKeyUp. Any exception from MainForm.A is
        /// caught and shown in an error box instead of leaving the handler.
        /// </summary>
        void ShowHelp()
        {
            string details = StringTable.R();
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.aFw());
                MainForm.A(this, StringTable.aFX());
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aFx() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aFY() + details);
                MessageBox.Show(StringTable.aFx() + ex.Message + StringTable.D(), StringTable.DL(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets DataGridViewPainter.PaintCell handle every cell first, headers included. Then, for
        /// body rows of column 2 (the trigger column) whose rule RuleStatusHelper.A accepts, it
        /// calls the Graphics overload of RuleStatusHelper.A with an x 18 pixels left of the cell's
        /// right edge and the grey 110, 110, 115. Header cells carry RowIndex −1 and are skipped.
        /// </summary>
        private void OnGridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridViewPainter.PaintCell(e, Color.Empty);
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                // GetRuleAtRow can return null for a row it cannot map, and that null is passed on
                // to RuleStatusHelper.A as it is.
                Rule rule = this.GetRuleAtRow(e.RowIndex);
                if (RuleStatusHelper.A(rule))
                {
                    RuleStatusHelper.A(e.Graphics, e.CellBounds.Right - 18, e.CellBounds, Color.FromArgb(110, 110, 115));
                }
            }
        }

        /// <summary>
        /// For rules that RuleStatusHelper.A accepts, overrides the style of every cell in the row
        /// with greys: text 140, 140, 145 on 232, 232, 235, and selected text 90, 90, 95. The
        /// change applies to this formatting pass only, so it is recomputed every time the cell is
        /// drawn and other rows keep the styles set by FillGrid, SetRuleActive and ApplyRowStyles.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                Rule rule = this.GetRuleAtRow(e.RowIndex);
                if (RuleStatusHelper.A(rule))
                {
                    e.CellStyle.ForeColor = Color.FromArgb(140, 140, 145);
                    e.CellStyle.BackColor = Color.FromArgb(232, 232, 235);
                    e.CellStyle.SelectionForeColor = Color.FromArgb(90, 90, 95);
                }
            }
        }

        /// <summary>
        /// Rewrites the column-2 tooltip of every row from RuleStatusHelper, then invalidates the
        /// grid so CellPainting and CellFormatting run again with the current results. Returns at
        /// once if the form is disposed or the grid is missing, and swallows any exception.
        /// </summary>
        public void RefreshToolTips()
        {
            try
            {
                if (this.IsDisposed || this.rulesGrid == null)
                {
                    return;
                }
                foreach (DataGridViewRow row in this.rulesGrid.Rows)
                {
                    if (!row.IsNewRow)
                    {
                        bool locked = RuleStatusHelper.A(this.GetRuleAtRow(row.Index));
                        // Accepted rules get a tooltip built around RuleStatusHelper.a(); every
                        // other row gets StringTable.R() in place of whatever text it had.
                        row.Cells[2].ToolTipText = locked
                            ? StringTable.aFy() + RuleStatusHelper.a() + StringTable.aFZ()
                            : StringTable.R();
                    }
                }
                this.rulesGrid.Invalidate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a grid row to its rule by reading the Id in column 0 and using Id − 1 as the list
        /// index: a row showing "3" maps to rules[2]. Returns null for a null cell, an Id outside
        /// 1..rules.Count, or any parse or index error, so every caller must accept null.
        /// </summary>
        Rule GetRuleAtRow(int rowIndex)
        {
            try
            {
                object value = this.rulesGrid.Rows[rowIndex].Cells[0].Value;
                if (value == null)
                {
                    return null;
                }
                int index = Convert.ToInt32(value.ToString()) - 1;
                if (this.rules != null && index >= 0 && index < this.rules.Count)
                {
                    return this.rules.ElementAt(index);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns true after showing RuleStatusHelper.a(rule) in an information box when
        /// RuleStatusHelper.A accepts the row's rule, and false without any box otherwise;
        /// EditSelectedRule stops when it gets true.
        /// </summary>
        bool ShowLockedRuleMessage(int rowIndex)
        {
            Rule rule = this.GetRuleAtRow(rowIndex);
            if (!RuleStatusHelper.A(rule))
            {
                return false;
            }
            MessageBox.Show(
                RuleStatusHelper.a(rule),
                StringTable.aFz(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            return true;
        }

        /// <summary>
        /// One-time setup on Load, where order matters. SetupGrid sets ColumnCount to 9 before
        /// widths are assigned, FillGrid needs the profiles and rules from the constructor, and
        /// DisableSorting and ApplyRowStyles run after FillGrid so they see the rows. An exception
        /// anywhere shows an error box and leaves the remaining steps undone.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.afA());
                // CellPainting and CellFormatting are attached here rather than in
                // InitializeComponent, so they only run once the form has loaded and Host is
                // available.
                this.rulesGrid.CellPainting += new DataGridViewCellPaintingEventHandler(this.OnGridCellPainting);
                this.rulesGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
                // LocationChanged is attached at load, so any Location set on the form before it
                // is shown does not run the docking test.
                this.LocationChanged += new EventHandler(this.OnLocationChanged);
                this.SetupGrid();
                // Pixel widths for the six visible columns, which FillGrid fills with the rule's
                // Id, name, trigger, action, forced and confirm texts.
                this.rulesGrid.Columns[0].Width = 30;
                this.rulesGrid.Columns[1].Width = 180;
                this.rulesGrid.Columns[2].Width = 220;
                this.rulesGrid.Columns[3].Width = 120;
                // The forced and confirm columns are centred again here with their widths,
                // matching what SetupGrid already set.
                var forcedColumn = this.rulesGrid.Columns[4];
                forcedColumn.Width = 75;
                forcedColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                var confirmColumn = this.rulesGrid.Columns[5];
                confirmColumn.Width = 70;
                confirmColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.BuildProfileMenu();
                this.FillGrid();
                this.ApplyStatusMenuState();
                this.UpdateProfileStatusLabel();
                // Cleared after the refresh calls so a freshly opened window never starts in the
                // after-apply state.
                this.restartPending = false;
                // Sorting would reorder rows, while SetRuleActive, UpdateRule and MoveRule use the
                // row index directly as the list index, so all nine columns are made unsortable.
                this.DisableSorting(this.rulesGrid, 9);
                // With StandardTab on, Tab moves focus from the grid to the next control instead
                // of from cell to cell.
                this.rulesGrid.StandardTab = true;
                this.ApplyRowStyles();
                this.Host.v();
                this.Host.Logger.A(LogLevel.bwd, StringTable.afa());
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afB() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.afB() + ex.Message + StringTable.D(), StringTable.afb(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets NotSortable on the first columnCount columns; columnCount must not exceed the
        /// grid's column count or the indexer throws.
        /// </summary>
        void DisableSorting(DataGridView grid, int columnCount)
        {
            for (int i = 0; i < columnCount; i++)
            {
                grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Empties the grid by removing row 0 once for each row counted at the start. The grid has
        /// AllowUserToAddRows off, so there is no placeholder new row among them. On failure the
        /// counts removed, counted at the start and still present go to Host.Logger.A, and an error
        /// box follows unless MainForm.SilentMode is set.
        /// </summary>
        void ClearRows(DataGridView grid)
        {
            int removed = 0;
            int total = 0;
            try
            {
                removed = 0;
                total = grid.Rows.Count;
                while (removed < total)
                {
                    grid.Rows.Remove(grid.Rows[0]);
                    removed++;
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afC() + ex.Message + StringTable.D());
                if (grid != null && grid.Rows != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.afc() + removed.ToString() + StringTable.CA() + total.ToString() + StringTable.CA() + grid.Rows.Count.ToString());
                }
                if (!MainForm.SilentMode)
                {
                    MessageBox.Show(StringTable.afC() + ex.Message + StringTable.D(), StringTable.afD(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Rebuilds every row from rules. nextRuleId restarts at 1 and ends at rules.Count + 1.
        /// Each row holds, in order, the rule's Id, name, trigger, action, forced, confirm and
        /// active texts and its trigger and action ids, with the last three columns hidden by
        /// SetupGrid. It ends with nothing selected and every per-row button disabled.
        /// </summary>
        void FillGrid()
        {
            this.nextRuleId = 1;
            int rowId = 0;
            try
            {
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.afd());
                }
                this.ClearRows(this.rulesGrid);
                this.Host.Logger.A(LogLevel.bwd, StringTable.fS());
                // One row per rule in list order, so row i always shows rules[i].
                foreach (Rule rule in this.rules)
                {
                    string[] cells = new string[]
                    {
                        rule.GetId().ToString(),
                        rule.GetRuleName(),
                        rule.GetTrigger(),
                        rule.GetAction(),
                        rule.GetForced(),
                        rule.GetConfirm(),
                        rule.GetActive(),
                        rule.GetTriggerID().ToString(),
                        rule.GetActionID().ToString()
                    };
                    DataGridViewRowCollection gridRows = this.rulesGrid.Rows;
                    {
                        object[] values = cells;
                        gridRows.Add(values);
                        // Reads back the Id just written and uses Id − 1 as the row index. This
                        // only lands on the new row while every rule's Id equals its 1-based
                        // position in the list, which RenumberRows and MoveRule keep true.
                        rowId = Convert.ToInt32(this.rulesGrid.Rows[this.nextRuleId - 1].Cells[0].Value.ToString());
                        // The hidden status column holds the text SetRuleActive writes:
                        // StringTable.hF() for an active rule and StringTable.hL() for an inactive
                        // one. Inactive rows get NetworkColor text on MemoryColor with
                        // RowFontStyle; active rows get no row style here and fall back to the
                        // grid defaults that ApplyRowStyles sets.
                        if (this.rulesGrid.Rows[rowId - 1].Cells[6].Value.ToString() == StringTable.hL())
                        {
                            this.rulesGrid.Rows[rowId - 1].DefaultCellStyle.ForeColor = this.Host.NetworkColor;
                            this.rulesGrid.Rows[rowId - 1].DefaultCellStyle.BackColor = this.Host.MemoryColor;
                            this.rulesGrid.Rows[rowId - 1].DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, this.gridFontSize, this.Host.RowFontStyle);
                        }
                        // Same column-2 tooltip text that RefreshToolTips assigns, so the two stay
                        // consistent.
                        if (RuleStatusHelper.A(rule))
                        {
                            this.rulesGrid.Rows[rowId - 1].Cells[2].ToolTipText = StringTable.aFy() + RuleStatusHelper.a() + StringTable.aFZ();
                        }
                        this.nextRuleId++;
                        if (this.rulesGrid.Rows.Count == 2 && this.rulesGrid.CurrentCell.RowIndex == 0)
                        {
                            this.moveDownButton.Enabled = true;
                        }
                    }
                }
                // Because nothing stays selected after a rebuild, the per-row buttons stay off
                // until a selection change runs UpdateControls.
                this.rulesGrid.ClearSelection();
                this.toggleButton.Enabled = false;
                this.editButton.Enabled = false;
                this.deleteButton.Enabled = false;
                this.moveUpButton.Enabled = false;
                this.moveDownButton.Enabled = false;
                this.Host.Logger.A(LogLevel.bwd, StringTable.afE());

            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afe() + ex.Message + StringTable.D());
                if (this.rulesGrid != null && this.rulesGrid.Rows != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.afF() + this.nextRuleId.ToString() + StringTable.CA() + rowId.ToString() + StringTable.CA() + this.rulesGrid.Rows.Count.ToString());
                }
                if (!MainForm.SilentMode)
                {
                    MessageBox.Show(StringTable.afe() + ex.Message + StringTable.D(), StringTable.aff(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the working rules with a copy of ruleList and redraws; Reload passes in the
        /// list LoadEnabledProfile has just cloned, so it is copied once more.
        /// </summary>
        void SetRules(List<Rule> ruleList)
        {
            this.rules = CloneRules(ruleList);
            this.FillGrid();
        }

        /// <summary>
        /// Rebuilds the switch-profile submenu from profiles sorted by name, replacing the
        /// designer's placeholder item. The enabled profile is checked and gets no Click handler,
        /// so only other profiles can be chosen; choosing one runs OnProfileMenuItemClick.
        /// </summary>
        void BuildProfileMenu()
        {
            ToolStripMenuItem item = null;
            bool enabled = false;
            try
            {
                this.switchProfileMenuItem.DropDownItems.Clear();
                foreach (Profile profile in this.profiles.OrderBy(_ => _.GetName()).ToList())
                {
                    item = new ToolStripMenuItem();
                    item.Text = profile.GetName();
                    enabled = profile.GetEnabled();
                    item.Checked = enabled;
                    if (!enabled)
                    {
                        item.Click += new EventHandler(this.OnProfileMenuItemClick);
                    }
                    this.switchProfileMenuItem.DropDownItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.fj() + ex.Message + StringTable.D());
                // item and enabled are declared outside the try so the handler can report which
                // entry was being built when it failed.
                this.Host.Logger.A(LogLevel.C, StringTable.afG() + item + StringTable.CA() + enabled.ToString());
                MessageBox.Show(StringTable.fj() + ex.Message + StringTable.D(), StringTable.fK(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes currentProfile's status with Profile.CheckAndSetupProfileStatus, then checks
        /// the menu items that match the stored two-number status menu. A first number of 0 means
        /// always active, 1 always inactive, 2 active during and 3 inactive during; for 2 and 3 the
        /// second number picks weekdays (0), weekends (1) or custom (2). Example: {3, 1} checks
        /// inactive-during and its weekends item. Values outside these leave the check marks as
        /// they were.
        /// </summary>
        void ApplyStatusMenuState()
        {
            try
            {
                // Storing the recomputed status means the label drawn by UpdateProfileStatusLabel
                // reflects the schedule at the moment of loading or switching.
                this.currentProfile.SetStatus(Profile.CheckAndSetupProfileStatus(this.currentProfile));
                int[] statusMenu = this.currentProfile.GetActiveStatusMenu();
                int mode = statusMenu[0];
                switch (mode)
                {
                    // ShowStatus only changes check marks and fonts, so restoring the menu on load
                    // does not call MarkChanged; the pairs match the ones the status handlers pass
                    // to SetStatusMenu.
                    case 0:
                        this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                            {
                                this.alwaysActiveMenuItem
                            });
                        break;
                    case 1:
                        this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                            {
                                this.alwaysInactiveMenuItem
                            });
                        break;
                    case 2:
                        switch (statusMenu[1])
                        {
                            case 0:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.activeDuringMenuItem,
                                        this.activeWeekdaysMenuItem
                                    });
                                break;
                            case 1:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.activeDuringMenuItem,
                                        this.activeWeekendsMenuItem
                                    });
                                break;
                            case 2:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.activeDuringMenuItem,
                                        this.activeCustomMenuItem
                                    });
                                break;
                        }
                        break;
                    case 3:
                        switch (statusMenu[1])
                        {
                            case 0:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.inactiveDuringMenuItem,
                                        this.inactiveWeekdaysMenuItem
                                    });
                                break;
                            case 1:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.inactiveDuringMenuItem,
                                        this.inactiveWeekendsMenuItem
                                    });
                                break;
                            case 2:
                                this.ShowStatus(true, new System.Windows.Forms.ToolStripMenuItem[]
                                    {
                                        this.inactiveDuringMenuItem,
                                        this.inactiveCustomMenuItem
                                    });
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afg() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Makes the clicked profile the enabled one. The current rules are handed back to
        /// currentProfile first; without that, grid edits would be lost when LoadEnabledProfile
        /// reloads from the new profile. The switch itself counts as an unsaved change.
        /// </summary>
        private void OnProfileMenuItemClick(object sender, EventArgs e)
        {
            string profileName = StringTable.R();
            try
            {
                // ToolStripItem.ToString returns the item's Text, which BuildProfileMenu set to
                // the profile name.
                profileName = sender.ToString();
                this.currentProfile.SetRules(this.rules);
                Profile.SetAsEnabled(this.profiles, sender.ToString());
                this.BuildProfileMenu();
                // If no profile ends up enabled, LoadEnabledProfile throws here and the catch
                // reports it with the name taken from the menu item.
                this.LoadEnabledProfile();
                this.FillGrid();
                this.ApplyStatusMenuState();
                this.UpdateProfileStatusLabel();
                this.MarkChanged();
                
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.fq() + profileName + StringTable.Bg() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.fq() + profileName + StringTable.Bg() + ex.Message + StringTable.D(), StringTable.fR(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Creates and styles the nine text columns. Only the first six are visible; column 6 holds
        /// the status text that drives row colours, the toggle caption and the Any* checks, while 7
        /// and 8 carry the trigger and action ids and are copied along by MoveRule. Full-row
        /// multi-selection lets the Selected actions work on several rules, and users cannot resize
        /// columns.
        /// </summary>
        void SetupGrid()
        {
            this.rulesGrid.ColumnCount = 9;
            this.rulesGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, this.gridFontSize + (float)0.5, System.Drawing.FontStyle.Bold);
            // Together with the wrap mode set below, rows grow to fit wrapped text, measured only
            // over the rows on screen.
            this.rulesGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.rulesGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.rulesGrid.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.rulesGrid.GridColor = Color.Black;
            this.rulesGrid.RowHeadersVisible = false;
            this.rulesGrid.Columns[0].Name = StringTable.Bx();
            this.rulesGrid.Columns[1].Name = StringTable.afH();
            this.rulesGrid.Columns[2].Name = StringTable.GetString2086();
            this.rulesGrid.Columns[3].Name = StringTable.gr();
            this.rulesGrid.Columns[4].Name = StringTable.afh();
            this.rulesGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.rulesGrid.Columns[5].Name = StringTable.KD();
            this.rulesGrid.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.rulesGrid.Columns[6].Name = StringTable.afI();
            this.rulesGrid.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.rulesGrid.Columns[6].Visible = false;
            this.rulesGrid.Columns[7].Name = StringTable.afi();
            this.rulesGrid.Columns[7].Visible = false;
            this.rulesGrid.Columns[8].Name = StringTable.afJ();
            this.rulesGrid.Columns[8].Visible = false;
            this.rulesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.rulesGrid.MultiSelect = true;
            this.rulesGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.rulesGrid.AllowUserToResizeColumns = false;
        }

        /// <summary>
        /// Expose the grid's current selection colours, which ApplyRowStyles and
        /// OnGridCellMouseDown set from Host.HighlightColor and Host.CpuColor.
        /// </summary>
        public System.Drawing.Color GetSelectionBackColor()
        {
            return this.rulesGrid.DefaultCellStyle.SelectionBackColor;
        }

        public System.Drawing.Color GetSelectionForeColor()
        {
            return this.rulesGrid.DefaultCellStyle.SelectionForeColor;
        }

        /// <summary>
        /// A double-click opens the editor for the current row along the same path as the Edit
        /// button, including the RuleStatusHelper check.
        /// </summary>
        private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.EditSelectedRule();
        }

        /// <summary>
        /// Writes value with MainForm.WriteCompressedFile and returns true. Any exception is shown
        /// in an error box and turned into false, so callers branch on the result instead of
        /// catching; every call in this form passes a List&lt;Profile&gt;.
        /// </summary>
        public bool SerializeToFile<T>(T value, string path)
        {
            try
            {
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.Cn() + path + StringTable.aT());
                }
                // The profile file and both export commands go through this one writer, so
                // exported files have the shape that Host.LoadListGz reads back during imports.
                MainForm.WriteCompressedFile(value, path);
                return true;
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afj() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.afK() + path);
                MessageBox.Show(StringTable.afj() + ex.Message + StringTable.D(), StringTable.afk(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Marks the working state as unsaved: enables Save, Reload and the Apply menu item, sets
        /// HasUnsavedChanges and clears restartPending, so a later close asks about discarding
        /// edits rather than about restarting.
        /// </summary>
        void MarkChanged()
        {
            this.saveButton.Enabled = true;
            this.reloadButton.Enabled = true;
            this.applyMenuItem.Enabled = true;
            this.HasUnsavedChanges = true;
            this.restartPending = false;

        }

        /// <summary>
        /// Counterpart of MarkChanged after a save or reload. It also clears restartPending, so
        /// SaveAndApply must set that flag after calling it.
        /// </summary>
        void ClearChanged()
        {
            this.saveButton.Enabled = false;
            this.reloadButton.Enabled = false;
            this.applyMenuItem.Enabled = false;
            this.HasUnsavedChanges = false;
            this.restartPending = false;
        }

        /// <summary>
        /// Replaces the rule at position rule.GetId() − 1, in both the list and the grid, with rule
        /// and the given texts, keeping the same Id; a rule with Id 4 replaces rules[3] and row 3.
        /// The row is then selected and made current, the toggle caption updated, and the move
        /// buttons set by position: first row down only, last row up only, a single row neither.
        /// </summary>
        public void UpdateRule(string trigger, string action, string forced, string confirm, string active, int triggerId, int actionId, Rule rule, string ruleName)
        {
            int index = 0;
            string[] cells = new string[10];
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.afL() + rule?.ToString());
                index = rule.GetId() - 1;
                cells[0] = (index + 1).ToString();
                cells[1] = ruleName;
                cells[2] = trigger;
                cells[3] = action;
                cells[4] = forced;
                cells[5] = confirm;
                cells[6] = active;
                cells[7] = triggerId.ToString();
                cells[8] = actionId.ToString();
                // Removing and reinserting at the same index keeps list order, row order and Ids
                // in step, so no renumbering is needed.
                this.rules.RemoveAt(index);
                this.rulesGrid.Rows.RemoveAt(index);
                DataGridViewRowCollection gridRows = this.rulesGrid.Rows;
                int position = index;
                {
                    object[] values = cells;
                    gridRows.Insert(position, values);
                    this.rules.Insert(index, rule);
                    this.MarkChanged();
                    this.rulesGrid.Rows[index].Selected = true;
                    this.rulesGrid.CurrentCell = this.rulesGrid.Rows[index].Cells[0];
                    this.UpdateToggleButton(index);
                    // Example: with five rows, index 0 turns up off and down on, index 4 turns up
                    // on and down off, and indexes 1–3 turn both on.
                    if (this.rulesGrid.Rows.Count == 1)
                    {
                        this.moveUpButton.Enabled = false;
                        this.moveDownButton.Enabled = false;
                    }
                    else
                    {
                        if (index == 0)
                        {
                            this.moveUpButton.Enabled = false;
                            this.moveDownButton.Enabled = true;
                        }
                        else if ((index + 1) == this.rulesGrid.Rows.Count)
                        {
                            this.moveUpButton.Enabled = true;
                            this.moveDownButton.Enabled = false;
                        }
                        else
                        {
                            this.moveUpButton.Enabled = true;
                            this.moveDownButton.Enabled = true;
                        }
                    }
                    this.Host.Logger.A(LogLevel.bwd, StringTable.hH() + rule?.ToString() + StringTable.afl());
                    if (this.Host.VerboseLogging)
                    {
                        this.Host.Logger.A(LogLevel.C,
                                StringTable.afM() + rule?.ToString() + StringTable.CA() +
                                index.ToString() + StringTable.CA() + cells);
                    }
                }

            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afm() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C,
                        StringTable.afM() + rule?.ToString() + StringTable.CA() +
                        index.ToString() + StringTable.CA() + cells);
                MessageBox.Show(StringTable.afm() + ex.Message + StringTable.D(), StringTable.afN(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Public entry points for the rule editor: the overload with a Rule updates an existing
        /// rule through UpdateRule, the one without appends through AddRule.
        /// </summary>
        public void SaveRule(string trigger, string action, string forced, string confirm, string active, int triggerId, int actionId, Rule rule, string ruleName) => this.UpdateRule(trigger, action, forced, confirm, active, triggerId, actionId, rule, ruleName);

        public void SaveRule(string trigger, string action, string forced, string confirm, string active, int triggerId, int actionId, string ruleName) => this.AddRule(trigger, action, forced, confirm, active, triggerId, actionId, ruleName);

        /// <summary>
        /// Appends a row showing nextRuleId as its Id and appends newRule, which OpenNewRuleDialog
        /// created with that same Id, then raises nextRuleId. The new row is always last, so
        /// move-down is off and move-up is on only when another row exists. OpenNewRuleDialog must
        /// have run first; otherwise a null or stale rule is appended.
        /// </summary>
        public void AddRule(string trigger, string action, string forced, string confirm, string active, int triggerId, int actionId, string ruleName)
        {
            string[] cells = new string[9];
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.afn() + this.newRule?.ToString());
                cells[0] = this.nextRuleId.ToString();
                cells[1] = ruleName;
                cells[2] = trigger;
                cells[3] = action;
                cells[4] = forced;
                cells[5] = confirm;
                cells[6] = active;
                cells[7] = triggerId.ToString();
                cells[8] = actionId.ToString();
                DataGridViewRowCollection gridRows = this.rulesGrid.Rows;
                object[] values = cells;
                gridRows.Add(values);
                // The appended object is the field set by OpenNewRuleDialog, not one built from
                // the texts passed in; the texts only fill the grid row.
                this.rules.Add(this.newRule);
                this.nextRuleId++;
                this.MarkChanged();
                // Selecting the last row and making it current fires SelectionChanged, so
                // UpdateControls also runs for the new row.
                this.rulesGrid.Rows[this.rulesGrid.Rows.Count - 1].Selected = true;
                this.rulesGrid.CurrentCell = this.rulesGrid.Rows[this.rulesGrid.Rows.Count - 1].Cells[0];
                if (this.rulesGrid.Rows.Count > 1)
                {
                    this.moveUpButton.Enabled = true;
                }
                else
                {
                    this.moveUpButton.Enabled = false;
                }
                this.moveDownButton.Enabled = false;
                this.UpdateToggleButton(this.rulesGrid.Rows.Count - 1);
                this.Host.Logger.A(LogLevel.bwd, StringTable.hH() + this.newRule?.ToString() + StringTable.afO());
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C,
                        StringTable.afo() + this.newRule?.ToString() +
                        StringTable.CA() + cells);
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afP() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C,
                    StringTable.afo() + this.newRule?.ToString() +
                    StringTable.CA() + cells);
                MessageBox.Show(StringTable.afP() + ex.Message + StringTable.D(), StringTable.ResolveString1625(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets HasUnsavedChanges without touching the buttons and returns the value it held
        /// before.
        /// </summary>
        public bool SetDirtyFlag(bool value)
        {
            bool previous = this.HasUnsavedChanges;
            this.HasUnsavedChanges = value;
            return previous;
        }

        /// <summary>
        /// Decides what closing means. For a user close with unsaved changes, a Yes/No box
        /// defaulting to No decides: Yes calls Host.W and HideToTray, No cancels. Otherwise, if
        /// SaveAndApply ran since the last change, a second Yes/No box decides and Yes also calls
        /// Host.StartMonitoring. In every other case the form closes after Host.W and HideToTray. A
        /// close the user did not start skips the unsaved-changes question.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.HasUnsavedChanges && (e.CloseReason == CloseReason.UserClosing))
                {
                    if (MessageBox.Show(StringTable.afp(), StringTable.afQ(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afq());
                        this.Host.W();
                        this.Host.HideToTray();
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afR());
                    }
                    else
                    {
                        if (this.Host.VerboseLogging)
                        {
                            this.Host.Logger.A(LogLevel.bwd, StringTable.afr());
                        }
                        // Cancelling keeps the form open with its unsaved edits intact.
                        e.Cancel = true;
                    }
                }
                else if (this.restartPending)
                {
                    if (MessageBox.Show(StringTable.afS(), StringTable.afs(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afT());
                        this.Host.W();
                        this.Host.HideToTray();
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aft());
                        // The only place in the closing path that restarts monitoring;
                        // SaveAndClose restarts it itself before closing.
                        this.Host.StartMonitoring();
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afU());
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afR());
                    }
                    else
                    {
                        if (this.Host.VerboseLogging)
                        {
                            this.Host.Logger.A(LogLevel.bwd, StringTable.afr());
                        }
                        e.Cancel = true;
                    }
                }
                else
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.afq());
                    this.Host.W();
                    this.Host.HideToTray();
                    this.Host.Logger.A(LogLevel.bwd, StringTable.afR());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afu() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.afu() + ex.Message + StringTable.D(), StringTable.afV(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Docks the form to the host's right edge when the form's position plus dialogOffset falls
        /// just right of and just below the host's top-right corner. With the host at (100, 100)
        /// and 400 wide, any X from 451 to 480 with Y from 51 to 80 qualifies and moves the form to
        /// (500, 100); every other position reports undocked.
        /// </summary>
        private void OnLocationChanged(object sender, EventArgs e)
        {
            try
            {
                if ((this.Location.X + 1 + this.dialogOffset) > (this.Host.Location.X + this.Host.Size.Width + 1)
                    && (this.Location.X + 1 + this.dialogOffset) <= (this.Host.Location.X + this.Host.Size.Width + 1 + this.SnapXTolerance)
                    && (this.Location.Y + this.dialogOffset) > this.Host.Location.Y
                    && (this.Location.Y + this.dialogOffset) <= (this.Host.Location.Y + this.SnapYTolerance))
                {
                    // Setting Location re-enters this handler, which fails the test at the snapped
                    // spot and calls SetDocked(false); the SetDocked(true) on the next line runs
                    // after it returns, so the form ends docked.
                    this.Location = new System.Drawing.Point(this.Host.Location.X + this.Host.Size.Width, this.Host.Location.Y);
                    this.Host.SetDocked(true);
                }
                else
                {
                    this.Host.SetDocked(false);
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afv() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Creates the new rule with Id nextRuleId and opens MainForm3 on it without blocking, then
        /// disables this form and the host and sets wakeRequested, which ReenableHost undoes. The
        /// editor goes 85 pixels right of and 15 below this form's corner; when docked it moves
        /// left by half this form's width plus 10. For a docked form at (500, 100) that is 880
        /// wide: X = 585 − 440 − 10 = 135, Y = 115.
        /// </summary>
        public void OpenNewRuleDialog()
        {
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.afW());
                // The rule gets the Id it will have once AddRule appends it as the last row.
                this.newRule = new Rule(this.nextRuleId);
                this.Host.wakeRequested = true;
                this.ruleDialog = new MainForm3(this, this.newRule);
                this.dialogX = this.Location.X + this.dialogOffset + 35;
                this.dialogY = this.Location.Y + this.dialogOffset - 35;
                if (this.Host.IsDocked())
                {
                    this.dialogX = this.dialogX - (this.Size.Width / 2) - 10;
                }
                this.ruleDialog.Location = new Point(this.dialogX, this.dialogY);
                // Show returns at once with this form as owner, so the two forms are disabled by
                // hand afterwards to keep input on the editor.
                this.ruleDialog.Show(this);
                this.Enabled = false;
                this.Host.Enabled = false;
                this.Host.Logger.A(LogLevel.bwd, StringTable.afw());
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afX() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.afX() + ex.Message + StringTable.D(), StringTable.afx(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            this.OpenNewRuleDialog();
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            this.DeleteCurrentRule();
        }

        /// <summary>
        /// Asks once with a Yes/No box, collects Id − 1 of every row and passes them to
        /// DeleteRules; with Ids 1..3 that is [0, 1, 2], which DeleteRules turns into three
        /// removals at position 0. Nothing happens on an empty grid.
        /// </summary>
        void DeleteAllRules()
        {
            int[] indexes = null;
            int count = 0;
            try
            {
                indexes = new int[this.rulesGrid.Rows.Count];
                if (this.rulesGrid.Rows.Count > 0)
                {
                    if (MessageBox.Show(StringTable.afY(), StringTable.afy(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row in this.rulesGrid.Rows)
                        {
                            // Convert.ToInt32 accepts both forms of the Id: the string FillGrid
                            // and AddRule store and the int RenumberRows stores.
                            indexes[count] = Convert.ToInt32(row.Cells[0].Value) - 1;
                            count++;
                        }
                        this.DeleteRules(indexes);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.afZ() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.afz() + this.nextRuleId.ToString() + StringTable.CA() +
                    count.ToString());
                MessageBox.Show(StringTable.aGA() + ex.Message + StringTable.D(), StringTable.aGa(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Like DeleteAllRules but only for the selected rows, with the selected count shown in the
        /// question. Walking grid.Rows yields indexes in ascending row order, which the shift
        /// arithmetic in DeleteRules relies on. Afterwards the selection is cleared and the per-row
        /// buttons turned off.
        /// </summary>
        void DeleteSelectedRules()
        {
            int[] indexes = null;
            int count = 0;
            try
            {
                indexes = new int[this.rulesGrid.SelectedRows.Count];
                if (this.rulesGrid.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show(StringTable.aGB() + this.rulesGrid.SelectedRows.Count.ToString() + StringTable.aGb(), StringTable.aGC(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        foreach (DataGridViewRow row in this.rulesGrid.Rows)
                        {
                            if (row.Selected)
                            {
                                indexes[count] = Convert.ToInt32(row.Cells[0].Value) - 1;
                                count++;
                            }
                        }
                        this.DeleteRules(indexes);
                        this.rulesGrid.ClearSelection();
                        this.DisableRuleButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGc() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aGD() + this.nextRuleId.ToString() + StringTable.CA() +
                        count.ToString());
                MessageBox.Show(StringTable.aGA() + ex.Message + StringTable.D(), StringTable.aGa(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the rule in the current cell's row after a Yes/No box. At least one row must be
        /// selected, but only the current row is deleted, not every selected one. The Delete button
        /// and the Delete key both come here.
        /// </summary>
        void DeleteCurrentRule()
        {
            int index = 0;
            try
            {
                if (this.rulesGrid.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show(StringTable.aGd(), StringTable.GetString1214(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        index = Convert.ToInt32(this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].Cells[0].Value.ToString()) - 1;
                        this.DeleteRule(index);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGA() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aGE() + index.ToString() + StringTable.CA() +
                    this.nextRuleId.ToString());
                MessageBox.Show(StringTable.aGA() + ex.Message + StringTable.D(), StringTable.aGa(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes Ids 1, 2, 3… down the grid into column 0 and into the rule at the same list
        /// position, restoring Id = position + 1 after removals. Only positions below nextRuleId
        /// are touched, so it must run after RemoveRuleAt has lowered that counter. Example: rows
        /// showing 1, 3, 4 after Id 2 was deleted, with nextRuleId now 4, become 1, 2, 3.
        /// </summary>
        void RenumberRows()
        {
            int id = 1;
            DataGridViewCell cell = null;
            try
            {
                foreach (DataGridViewRow row in this.rulesGrid.Rows)
                {
                    cell = row.Cells[0];
                    if (id < this.nextRuleId)
                    {
                        row.Cells[0].Value = id;
                        // Keeps each rule's own Id equal to its row's Id, which UpdateRule and
                        // ReplaceRule use to find the list position.
                        this.rules.ElementAt(id - 1).SetId(id);
                    }
                    id++;
                }
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGe());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGF() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aGf() + id.ToString() +
                    StringTable.CA() + cell);
            }
        }

        /// <summary>
        /// Removes one rule from the list and the grid at the same index and lowers nextRuleId by
        /// one; the remaining Ids keep a gap until RenumberRows runs. Errors such as an
        /// out-of-range index are caught and only passed to Host.Logger.A, so callers carry on.
        /// </summary>
        void RemoveRuleAt(int index)
        {
            Rule rule = null;
            try
            {
                rule = this.rules.ElementAt(index);
                this.Host.Logger.A(LogLevel.bwd, StringTable.aGG() + rule?.ToString());
                this.rules.RemoveAt(index);
                this.rulesGrid.Rows.RemoveAt(index);
                // After this, nextRuleId equals the remaining row count plus one, the bound
                // RenumberRows uses.
                this.nextRuleId--;
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGg() + index.ToString() + StringTable.aGH());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGh() + ex.Message + StringTable.D());
                if (rule != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGI() + rule?.ToString() +
                        StringTable.CA() + index.ToString() + StringTable.CA() + this.nextRuleId.ToString());
                }
            }
        }

        /// <summary>
        /// Single delete: remove, renumber, then mark unsaved.
        /// </summary>
        void DeleteRule(int index)
        {
            try
            {
                this.RemoveRuleAt(index);
                this.RenumberRows();
                this.Host.Logger.A(LogLevel.bwd, StringTable.hH() + index.ToString() + StringTable.aGH());
                this.MarkChanged();
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGA() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aGi() + index.ToString() + StringTable.CA() +
                    this.nextRuleId.ToString());
                MessageBox.Show(StringTable.aGA() + ex.Message + StringTable.D(), StringTable.aGa(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Removes several rules given as their original positions in ascending order. Each removal
        /// moves the later rows up by one, so the k-th index (counting from 0) is lowered by k: [1,
        /// 3] removes position 1, then 3 − 1 = 2, the row that was originally at 3. A single
        /// RenumberRows and MarkChanged follow; an empty array changes nothing.
        /// </summary>
        void DeleteRules(int[] indexes)
        {
            string deleted = StringTable.R();
            int index = 0;
            int shift = 0;
            try
            {
                if (indexes.Length != 0)
                {
                    index = indexes[0] - shift;
                    this.RemoveRuleAt(index);
                    deleted = deleted + index.ToString() + StringTable.CA();
                    shift++;
                    for (int i = 1; i < indexes.Length; i++)
                    {
                        index = indexes[i] - shift;
                        this.RemoveRuleAt(index);
                        deleted = deleted + indexes[i].ToString() + StringTable.CA();
                        shift++;
                    }
                    this.RenumberRows();
                    this.Host.Logger.A(LogLevel.bwd, StringTable.aGJ() + deleted + StringTable.aGj());
                    this.MarkChanged();
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGA() + ex.Message + StringTable.D());
                this.Host.Logger.A(LogLevel.C, StringTable.aGK() + index.ToString() + StringTable.CA() +
                    shift.ToString());
                MessageBox.Show(StringTable.aGA() + ex.Message + StringTable.D(), StringTable.aGa(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Every selection change re-evaluates menu items and buttons through UpdateControls.
        /// </summary>
        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateControls();
        }

        /// <summary>
        /// Applies the state to each selected row. With one row selected, SetRuleActive runs with
        /// quiet false, so refusals and invalid rules get their own message boxes. With several,
        /// quiet true suppresses those boxes, and any row that did not change leads to one combined
        /// warning at the end.
        /// </summary>
        void SetSelectedRulesActive(bool active)
        {
            bool allChanged = true;
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                if (row.Selected)
                {
                    if (this.rulesGrid.SelectedRows.Count == 1)
                    {
                        this.SetRuleActive(row.Index, active, false);
                    }
                    else
                    {
                        if (!this.SetRuleActive(row.Index, active, true))
                        {
                            allChanged = false;
                        }
                    }
                }
            }
            if (!allChanged)
            {
                this.Host.Logger.A(LogLevel.c, StringTable.aGk());
                MessageBox.Show(StringTable.aGL(), StringTable.aGl(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Applies the state to every row quietly; rules that could not be changed are not
        /// reported.
        /// </summary>
        void SetAllRulesActive(bool active)
        {
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                this.SetRuleActive(row.Index, active, true);
            }
        }

        /// <summary>
        /// Enables the toggle button and sets its caption from the row's hidden status cell:
        /// StringTable.If() for the active value and StringTable.IF() for the inactive one. Any
        /// other text keeps the current caption, and a null status cell leaves the button
        /// untouched.
        /// </summary>
        void UpdateToggleButton(int rowIndex)
        {
            try
            {
                if (this.rulesGrid.Rows[rowIndex].Cells[6].Value != null)
                {
                    this.toggleButton.Enabled = true;
                    if (this.rulesGrid.Rows[rowIndex].Cells[6].Value.ToString() == StringTable.hF())
                    {
                        this.toggleButton.Text = StringTable.If();
                    }
                    else if (this.rulesGrid.Rows[rowIndex].Cells[6].Value.ToString() == StringTable.hL())
                    {
                        this.toggleButton.Text = StringTable.IF();
                    }
                    else
                    {
                        this.Host.Logger.A(LogLevel.D, StringTable.aGM());
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGm() + ex.Message + StringTable.D());
                if (this.rulesGrid != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGN() + this.rulesGrid.Rows.Count.ToString() + StringTable.CA() + rowIndex.ToString());
                }
            }
        }

        /// <summary>
        /// The four Any* checks scan the rows and compare the hidden status text with the active
        /// value StringTable.hF() or the inactive value StringTable.hL(); the first match ends the
        /// scan.
        /// </summary>
        bool AnySelectedActive()
        {
            bool found = false;
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                if (row.Selected)
                {
                    if (row.Cells[6].Value.ToString() == StringTable.hF())
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Like AnySelectedActive but over every row, selected or not.
        /// </summary>
        bool AnyActive()
        {
            bool found = false;
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                if (row.Cells[6].Value.ToString() == StringTable.hF())
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Over every row, looking for the inactive value.
        /// </summary>
        bool AnyInactive()
        {
            bool found = false;
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                if (row.Cells[6].Value.ToString() == StringTable.hL())
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Over selected rows only, looking for the inactive value.
        /// </summary>
        bool AnySelectedInactive()
        {
            bool found = false;
            foreach (DataGridViewRow row in this.rulesGrid.Rows)
            {
                if (row.Selected)
                {
                    if (row.Cells[6].Value.ToString() == StringTable.hL())
                    {
                        found = true;
                        break;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Disable → Selected is on only when a selected row is active, and Enable → Selected only
        /// when a selected row is inactive.
        /// </summary>
        void UpdateSelectedMenuItems()
        {
            if (this.AnySelectedActive())
            {
                this.disableSelectedMenuItem.Enabled = true;
            }
            else
            {
                this.disableSelectedMenuItem.Enabled = false;
            }
            if (this.AnySelectedInactive())
            {
                this.enableSelectedMenuItem.Enabled = true;
            }
            else
            {
                this.enableSelectedMenuItem.Enabled = false;
            }
        }
        /// <summary>
        /// Same rule for the All items, over every row.
        /// </summary>
        void UpdateAllMenuItems()
        {
            if (this.AnyActive())
            {
                this.disableAllMenuItem.Enabled = true;
            }
            else
            {
                this.disableAllMenuItem.Enabled = false;
            }
            if (this.AnyInactive())
            {
                this.enableAllMenuItem.Enabled = true;
            }
            else
            {
                this.enableAllMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Turns off the per-row buttons (edit, move up, move down, toggle, delete); New stays
        /// available.
        /// </summary>
        void DisableRuleButtons()
        {
            this.editButton.Enabled = false;
            this.moveUpButton.Enabled = false;
            this.moveDownButton.Enabled = false;
            this.toggleButton.Enabled = false;
            this.deleteButton.Enabled = false;
        }

        /// <summary>
        /// Brings menu items and buttons in line with the selection. With no selected rows the
        /// three Selected items go off; with more than one the per-row buttons go off. Otherwise
        /// the buttons follow the current row: move-up off on the first row, move-down off on the
        /// last, both off for a single row. Example: with five rows and the current row at index 4,
        /// up is on and down off.
        /// </summary>
        void UpdateControls()
        {
            try
            {
                this.UpdateSelectedMenuItems();
                this.UpdateAllMenuItems();
                if (this.rulesGrid.SelectedRows.Count == 0)
                {
                    this.enableSelectedMenuItem.Enabled = false;
                    this.disableSelectedMenuItem.Enabled = false;
                    this.deleteSelectedMenuItem.Enabled = false;
                }
                else
                {
                    this.UpdateSelectedMenuItems();
                    this.UpdateAllMenuItems();
                    this.deleteSelectedMenuItem.Enabled = true;
                }
                if (this.rulesGrid.SelectedRows.Count > 1)
                {
                    this.DisableRuleButtons();
                }
                else
                {
                    if (this.rulesGrid.Rows.Count > 0)
                    {
                        // The toggle caption follows the current row, which is the one
                        // OnToggleButtonClick acts on.
                        this.UpdateToggleButton(this.rulesGrid.CurrentCell.RowIndex);
                        this.enableMenuItem.Enabled = true;
                        this.disableMenuItem.Enabled = true;
                        this.deleteRulesMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.toggleButton.Enabled = false;
                        this.enableMenuItem.Enabled = false;
                        this.disableMenuItem.Enabled = false;
                        this.deleteRulesMenuItem.Enabled = false;
                    }
                    if (this.rulesGrid.Rows.Count == 0)
                    {
                        this.toggleButton.Enabled = false;
                        this.editButton.Enabled = false;
                        this.deleteButton.Enabled = false;
                        this.moveUpButton.Enabled = false;
                        this.moveDownButton.Enabled = false;
                    }
                    else
                    {
                        this.toggleButton.Enabled = true;
                        this.editButton.Enabled = true;
                        this.deleteButton.Enabled = true;
                        if (this.rulesGrid.Rows.Count == 1)
                        {
                            this.moveUpButton.Enabled = false;
                            this.moveDownButton.Enabled = false;
                        }
                        else if (this.rulesGrid.Rows.Count > 1)
                        {
                            if (this.rulesGrid.CurrentCell.RowIndex == 0)
                            {
                                this.moveUpButton.Enabled = false;
                                this.moveDownButton.Enabled = true;
                            }
                            else if ((this.rulesGrid.CurrentCell.RowIndex + 1) == this.rulesGrid.Rows.Count)
                            {
                                this.moveUpButton.Enabled = true;
                                this.moveDownButton.Enabled = false;
                            }
                            else
                            {
                                this.moveUpButton.Enabled = true;
                                this.moveDownButton.Enabled = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGm() + ex.Message + StringTable.D());
                if (this.rulesGrid != null && this.rulesGrid.Rows != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGN() + this.rulesGrid.Rows.Count.ToString() + StringTable.CA() + this.rulesGrid.CurrentCell?.RowIndex.ToString());
                }
            }
        }

        /// <summary>
        /// Restyles the current row from its status text: active rows get CpuColor on DiskColor
        /// with HeaderFontStyle and the toggle caption If(), inactive rows NetworkColor on
        /// MemoryColor with RowFontStyle and caption IF(). MoveRule needs this because the row it
        /// reinserts is a new DataGridViewRow with no row style of its own.
        /// </summary>
        void StyleCurrentRow()
        {
            try
            {
                if (this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].Cells[6].Value.ToString() == StringTable.hF())
                {
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.ForeColor = this.Host.CpuColor;
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.BackColor = this.Host.DiskColor;
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, gridFontSize, this.Host.HeaderFontStyle);
                    this.toggleButton.Text = StringTable.If();
                }
                else if (this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].Cells[6].Value.ToString() ==
                    StringTable.hL())
                {
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.ForeColor = this.Host.NetworkColor;
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.BackColor = this.Host.MemoryColor;
                    this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, gridFontSize, this.Host.RowFontStyle);
                    this.toggleButton.Text = StringTable.IF();
                }
                else
                {
                    this.Host.Logger.A(LogLevel.D, StringTable.aGn());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGO() + ex.Message + StringTable.D());
                if (this.rulesGrid != null && this.rulesGrid.Rows != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGN() + this.rulesGrid.Rows.Count.ToString() + StringTable.CA() + this.rulesGrid.CurrentCell.RowIndex.ToString());
                }
                MessageBox.Show(StringTable.aGO() + ex.Message + StringTable.D(), StringTable.aGo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets one rule's state in the list and in the row at the same index. Enabling a rule that
        /// RuleStatusHelper.A accepts is refused with false, plus an information box unless quiet.
        /// Enabling otherwise needs IsValid(ref reason); on failure, unless quiet, a Yes/No box
        /// built around reason offers to open the editor. Disabling always goes through. Returns
        /// true only when the state was written.
        /// </summary>
        bool SetRuleActive(int index, bool active, bool quiet)
        {
            string reason = StringTable.R();
            Rule rule = null;
            bool changed = false;
            try
            {
                rule = this.rules.ElementAt(index);
                // The RuleStatusHelper check comes before validation and applies only when
                // enabling, so such a rule can always be disabled.
                if (active && RuleStatusHelper.A(rule))
                {
                    this.Host.Logger.A(LogLevel.c,
                        StringTable.hH() + rule?.ToString() +
                        StringTable.aGP());
                    if (!quiet)
                    {
                        MessageBox.Show(
                            RuleStatusHelper.a(rule),
                            StringTable.aFz(),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                    return false;
                }
                if (active)
                {
                    if (this.rules.ElementAt(index).IsValid(ref reason))
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aGp() + rule?.ToString() + StringTable.Fw());
                        // Status text, the rule's own flag and the row colours change together, so
                        // FillGrid, ApplyRowStyles and StyleCurrentRow later agree with this row.
                        this.rulesGrid.Rows[index].Cells[6].Value = StringTable.hF();
                        this.rules.ElementAt(index).Activate(true);
                        this.rulesGrid.Rows[index].DefaultCellStyle.ForeColor = this.Host.CpuColor;
                        this.rulesGrid.Rows[index].DefaultCellStyle.BackColor = this.Host.DiskColor;
                        this.rulesGrid.Rows[index].DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, gridFontSize, this.Host.HeaderFontStyle);
                        this.Host.Logger.A(LogLevel.bwd, StringTable.hH() + rule?.ToString() + StringTable.HQ());
                        changed = true;
                    }
                    else if (!quiet)
                    {
                        this.Host.Logger.A(LogLevel.c, StringTable.aGQ() + rule?.ToString() + StringTable.aGq());
                        if (MessageBox.Show(StringTable.aGR() + reason + StringTable.aGr(), StringTable.aGS(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            // EditSelectedRule opens the editor for the current row, which in the
                            // single-selection case is the row being enabled.
                            this.EditSelectedRule();
                        }
                    }
                }
                else
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.hk() + rule?.ToString() + StringTable.Fw());
                    this.rulesGrid.Rows[index].Cells[6].Value = StringTable.hL();
                    this.rules.ElementAt(index).Activate(false);
                    this.rulesGrid.Rows[index].DefaultCellStyle.ForeColor = this.Host.NetworkColor;
                    this.rulesGrid.Rows[index].DefaultCellStyle.BackColor = this.Host.MemoryColor;
                    this.rulesGrid.Rows[index].DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, gridFontSize, this.Host.RowFontStyle);
                    this.Host.Logger.A(LogLevel.bwd, StringTable.hH() + rule?.ToString() + StringTable.aGs());
                    changed = true;
                }
                // Menus are refreshed and MarkChanged runs after either branch, once the
                // RuleStatusHelper refusal has been passed.
                this.UpdateSelectedMenuItems();
                this.UpdateAllMenuItems();
                this.MarkChanged();
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C,
                        StringTable.aGT() + index.ToString() + StringTable.CA() + rule?.ToString());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGt() + ex.Message + StringTable.D());
                if (rule != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGU() + index.ToString() + StringTable.CA() +
                        rule?.ToString());
                }
                MessageBox.Show(StringTable.aGt() + ex.Message + StringTable.D(), StringTable.aGo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return changed;
        }

        /// <summary>
        /// Flips the state of the rule at index according to its hidden status text, with message
        /// boxes allowed; a row holding neither value is left alone.
        /// </summary>
        void ToggleRule(int index)
        {
            try
            {
                if (this.rulesGrid.Rows[index].Cells[6].Value.ToString() == StringTable.hF())
                {
                    this.SetRuleActive(index, false, false);
                    this.toggleButton.Text = StringTable.IF();
                }
                else if (this.rulesGrid.Rows[index].Cells[6].Value.ToString() == StringTable.hL())
                {
                    this.SetRuleActive(index, true, false);
                    this.toggleButton.Text = StringTable.If();
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGO() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.aGO() + ex.Message + StringTable.D(), StringTable.aGo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnToggleButtonClick(object sender, EventArgs e)
        {
            int index = 0;
            try
            {
                // The current row's Id − 1 is used as the index, which equals the row index while
                // Ids match positions.
                index = Convert.ToInt32(this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].Cells[0].Value.ToString()) - 1;
                this.ToggleRule(index);
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGO() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.aGO() + ex.Message + StringTable.D(), StringTable.aGo(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the first selected row one place up or down in both the grid and the list. Its
        /// nine cells are cloned into a new row, the original row and rule are removed, and both go
        /// back in at index − 1 or index + 1, after which Ids are renumbered to follow the new
        /// order. There is no bounds check, so the move buttons, kept off at the ends by
        /// UpdateControls and this method, are what keep the insert position in range.
        /// </summary>
        void MoveRule(int direction)
        {
            int index = 0;
            Rule movedRule = null;
            try
            {
                if (this.rulesGrid.SelectedRows.Count > 0)
                {
                    index = this.rulesGrid.SelectedRows[0].Index;
                    DataGridViewRow newRow = new DataGridViewRow();
                    DataGridViewCell cell = this.rulesGrid.Rows[index].Cells[0];
                    // Clone copies the cell's type and settings but not reliably its value, so
                    // each value is copied across explicitly on the next line.
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[0].Value;
                    newRow.Cells.Insert(0, cell);
                    cell = this.rulesGrid.Rows[index].Cells[1];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[1].Value;
                    newRow.Cells.Insert(1, cell);
                    cell = this.rulesGrid.Rows[index].Cells[2];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[2].Value;
                    newRow.Cells.Insert(2, cell);
                    cell = this.rulesGrid.Rows[index].Cells[3];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[3].Value;
                    newRow.Cells.Insert(3, cell);
                    cell = this.rulesGrid.Rows[index].Cells[4];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[4].Value;
                    newRow.Cells.Insert(4, cell);
                    cell = this.rulesGrid.Rows[index].Cells[5];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[5].Value;
                    newRow.Cells.Insert(5, cell);
                    cell = this.rulesGrid.Rows[index].Cells[6];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[6].Value;
                    newRow.Cells.Insert(6, cell);
                    cell = this.rulesGrid.Rows[index].Cells[7];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[7].Value;
                    newRow.Cells.Insert(7, cell);
                    cell = this.rulesGrid.Rows[index].Cells[8];
                    cell = (DataGridViewCell)cell.Clone();
                    cell.Value = this.rulesGrid.Rows[index].Cells[8].Value;
                    newRow.Cells.Insert(8, cell);
                    // From here the grid and list are one entry short, so the insert positions
                    // below are counted against the shortened collections.
                    this.rulesGrid.Rows.RemoveAt(index);
                    Rule rule = this.rules[index];
                    movedRule = this.rules.ElementAt(index);
                    this.rules.RemoveAt(index);
                    if (direction == this.moveUp)
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aGu() + movedRule?.ToString() +
                            StringTable.aGV());
                        this.rulesGrid.Rows.Insert(index - 1, newRow);
                        this.rulesGrid.CurrentCell = this.rulesGrid.Rows[index - 1].Cells[0];
                        this.rulesGrid.Rows[index - 1].Selected = true;
                        this.rules.Insert(index - 1, rule);
                        // Moving from index 1 lands on row 0, so 0 > 0 is false and move-up turns
                        // off.
                        this.moveUpButton.Enabled = (index - 1) > 0;
                        this.moveDownButton.Enabled = true;
                    }
                    if (direction == this.moveDown)
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aGu() + movedRule?.ToString() +
                            StringTable.aGv());
                        this.rulesGrid.Rows.Insert(index + 1, newRow);
                        this.rulesGrid.CurrentCell = this.rulesGrid.Rows[index + 1].Cells[0];
                        this.rulesGrid.Rows[index + 1].Selected = true;
                        this.rules.Insert(index + 1, rule);
                        // Example: moving index 2 of four rows down inserts at 3; 2 + 2 equals the
                        // row count, so the row is now last and move-down turns off.
                        if ((index + 2) == this.rulesGrid.Rows.Count)
                        {
                            this.moveUpButton.Enabled = true;
                            this.moveDownButton.Enabled = false;
                        }
                        else
                        {
                            this.moveUpButton.Enabled = true;
                            this.moveDownButton.Enabled = true;
                        }
                    }
                    // Same renumbering as RenumberRows, so the moved rule and its neighbour
                    // exchange Ids.
                    int id = 1;
                    foreach (DataGridViewRow row in this.rulesGrid.Rows)
                    {
                        if (id < this.nextRuleId)
                        {
                            row.Cells[0].Value = id;
                            this.rules.ElementAt(id - 1).SetId(id);
                        }
                        id++;
                    }
                    this.StyleCurrentRow();
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.aGW() + ex.Message + StringTable.D());
                if (movedRule != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGT() + index.ToString() + StringTable.CA() + movedRule?.ToString());
                }
                MessageBox.Show(StringTable.aGW() + ex.Message + StringTable.D(), StringTable.aGw(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each move is counted as an unsaved change through MarkChanged.
        /// </summary>
        void OnMoveDownClick(object sender, EventArgs e)
        {
            this.MoveRule(this.moveDown);
            this.MarkChanged();
        }
        void OnMoveUpClick(object sender, EventArgs e)
        {
            this.MoveRule(this.moveUp);
            this.MarkChanged();
        }

        /// <summary>
        /// Save button path. After a Yes/No question it hands the working rules to currentProfile,
        /// marks that profile enabled, writes the whole profiles list to Host.profilePath and, on
        /// success, clears HasUnsavedChanges, restarts monitoring through Host.StartMonitoring and
        /// closes. A failed write leaves everything as it was and the form open.
        /// </summary>
        void SaveAndClose()
        {
            try
            {
                if (MessageBox.Show(StringTable.ResolveString1483(), StringTable.aGX(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.aGx());
                    // SetRules must come before serialising, since grid edits live only in the
                    // rules copy.
                    this.currentProfile.SetRules(this.rules);
                    Profile.SetAsEnabled(this.profiles, this.currentProfile.GetName());
                    if (this.SerializeToFile<List<Profile>>(this.profiles, this.Host.profilePath))
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aGY());
                        MessageBox.Show(StringTable.aGy(), StringTable.aGZ(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Cleared before Close so OnFormClosing does not ask about discarding
                        // changes that were just saved.
                        this.HasUnsavedChanges = false;
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aft());
                        this.Host.StartMonitoring();
                        this.Host.Logger.A(LogLevel.bwd, StringTable.afU());
                        this.Close();
                    }
                    if (this.Host.VerboseLogging)
                    {
                        this.Host.Logger.A(LogLevel.C, StringTable.aGz() + this.Host.profilePath + StringTable.CA() + this.rules.Count.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.agA() + ex.Message + StringTable.D());
                if (this.Host != null && this.rules != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.aGz() + this.Host.profilePath + StringTable.CA() + this.rules.Count.ToString());
                }
                MessageBox.Show(StringTable.agA() + ex.Message + StringTable.D(), StringTable.bs(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Apply path (Apply menu item): the same save, but the form stays open. On success
        /// ClearChanged runs first and restartPending is set after it, so the next close asks about
        /// restarting monitoring instead of restarting now. Profiles are then re-cloned and the
        /// enabled profile, menu and grid reloaded from that copy, so the working objects are no
        /// longer the ones just written.
        /// </summary>
        void SaveAndApply()
        {
            try
            {
                if (MessageBox.Show(StringTable.ResolveString1483(), StringTable.aga(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.agB());
                    this.currentProfile.SetRules(this.rules);
                    Profile.SetAsEnabled(this.profiles, this.currentProfile.GetName());
                    if (this.SerializeToFile<List<Profile>>(this.profiles, this.Host.profilePath))
                    {
                        this.Host.Logger.A(LogLevel.bwd, StringTable.aGY());
                        MessageBox.Show(StringTable.agb(), StringTable.agC(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ClearChanged();
                        this.restartPending = true;
                        this.profiles = this.CloneProfiles(this.profiles);
                        this.LoadEnabledProfile();
                        this.BuildProfileMenu();
                        this.FillGrid();
                    }
                    if (this.Host.VerboseLogging)
                    {
                        this.Host.Logger.A(LogLevel.C, StringTable.aGz() + this.Host.profilePath + StringTable.CA() + this.rules.Count.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.agc() + ex.Message + StringTable.D());
                if (this.Host != null && this.rules != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.agD() + this.Host.profilePath + StringTable.CA() + this.rules.Count.ToString());
                }
                MessageBox.Show(StringTable.agc() + ex.Message + StringTable.D(), StringTable.agd(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            this.SaveAndClose();
        }

        /// <summary>
        /// Opens MainForm3 on the rule of the current row (Id − 1) with a third argument of true,
        /// placed like the new-rule editor, then disables this form and the host until ReenableHost
        /// runs. Returns early, after the information box, when RuleStatusHelper.A accepts that
        /// rule, and does nothing without a selected row.
        /// </summary>
        void EditSelectedRule()
        {
            try
            {
                if (this.rulesGrid.SelectedRows.Count > 0)
                {
                    if (this.ShowLockedRuleMessage(this.rulesGrid.CurrentCell.RowIndex))
                    {
                        return;
                    }
                    this.Host.Logger.A(LogLevel.bwd, StringTable.agE());
                    this.Host.wakeRequested = true;
                    this.ruleDialog = new MainForm3(
                    this,
                    this.rules.ElementAt(Convert.ToInt32(this.rulesGrid.Rows[this.rulesGrid.CurrentCell.RowIndex].Cells[0].Value.ToString()) - 1),
                    true);
                    this.dialogX = this.Location.X + this.dialogOffset + 35;
                    this.dialogY = this.Location.Y + this.dialogOffset - 35;
                    if (this.Host.IsDocked())
                    {
                        this.dialogX = this.dialogX - (this.Size.Width / 2) - 10;
                    }
                    this.ruleDialog.Location = new Point(this.dialogX, this.dialogY);
                    this.ruleDialog.Show(this);
                    this.Enabled = false;
                    this.Host.Enabled = false;
                }
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.age() + this.rulesGrid.SelectedRows.Count.ToString());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.agF() + ex.Message + StringTable.D());
                if (this.rulesGrid != null && this.rulesGrid.SelectedRows != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.age() + this.rulesGrid.SelectedRows.Count.ToString());
                }
                MessageBox.Show(StringTable.agF() + ex.Message + StringTable.D(), StringTable.agf(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            this.EditSelectedRule();
        }

        /// <summary>
        /// Discards working edits after a Yes/No box by reloading the file: profiles are re-read
        /// and cloned, the menu rebuilt, the enabled profile and its rules loaded, the status menu
        /// and label refreshed and the unsaved flags cleared. BuildProfileMenu must follow the
        /// replacement of profiles, and LoadEnabledProfile must come before FillGrid.
        /// </summary>
        private void OnReloadButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(StringTable.agG(), StringTable.agg(), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.Host.Logger.A(LogLevel.bwd, StringTable.agH());
                    this.LoadProfilesFromDisk();
                    this.BuildProfileMenu();
                    this.LoadEnabledProfile();
                    this.FillGrid();
                    this.ApplyStatusMenuState();
                    this.UpdateProfileStatusLabel();
                    this.ClearChanged();
                    this.Host.Logger.A(LogLevel.bwd, StringTable.agh());
                }
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.agI() + this.Host.profilePath);
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.agi() + ex.Message + StringTable.D());
                if (this.Host != null)
                {
                    this.Host.Logger.A(LogLevel.C, StringTable.agI() + this.Host.profilePath);
                }
                MessageBox.Show(StringTable.agi() + ex.Message + StringTable.D(), StringTable.agJ(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Alias for ReplaceRule.
        /// </summary>
        public void UpdateNewXMLData(Rule rule) => this.ReplaceRule(rule);

        /// <summary>
        /// Swaps the list entry at rule.GetId() − 1 for rule without touching the grid, so the row
        /// keeps its old texts until FillGrid or UpdateRule runs. The Id must lie in 1..rules.Count
        /// or RemoveAt throws, and nothing here catches that.
        /// </summary>
        public void ReplaceRule(Rule rule)
        {
            int index = rule.GetId() - 1;
            this.rules.RemoveAt(index);
            this.rules.Insert(index, rule);
        }

        /// <summary>
        /// The Delete key on the grid goes through DeleteCurrentRule, confirmation included.
        /// </summary>
        private void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteCurrentRule();
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys even while the grid has focus: F1 opens
        /// help and Ctrl+A selects every row.
        /// </summary>
        private void OnFormKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                this.ShowHelp();
            }
            if (e.Control && e.KeyCode == Keys.A)
            {
                this.SelectAllRules();
            }
        }

        /// <summary>
        /// SelectAll raises SelectionChanged, so with more than one row UpdateControls then turns
        /// off the per-row buttons.
        /// </summary>
        void SelectAllRules()
        {
            try
            {
                this.Host.Logger.A(LogLevel.bwd, StringTable.agj());
                this.rulesGrid.SelectAll();
                this.Host.Logger.A(LogLevel.bwd, StringTable.agK());
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.agk() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Both return Host.GetPowerPolicy() unchanged.
        /// </summary>
        public o.ActionFlags GetActionFlags() => this.GetStateStore();

        public o.ActionFlags GetStateStore()
        {
            return this.Host.GetPowerPolicy();
        }

        /// <summary>
        /// On every mouse press in a cell the selection colours are reset to Host.HighlightColor
        /// with CpuColor text, matching what ApplyRowStyles sets.
        /// </summary>
        private void OnGridCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.rulesGrid.DefaultCellStyle.SelectionBackColor = this.Host.HighlightColor;
            this.rulesGrid.DefaultCellStyle.SelectionForeColor = this.Host.CpuColor;
        }

        /// <summary>
        /// Colours the Status menu and the label with Profile.ActiveProfile or
        /// Profile.InactiveProfile according to currentProfile.GetProfileStatus(), and gives the
        /// label its text and a bold, underlined font of the same family and size.
        /// </summary>
        void UpdateProfileStatusLabel()
        {
            if (this.currentProfile.GetProfileStatus())
            {
                this.statusMenuItem.ForeColor = Profile.ActiveProfile;
                this.profileStatusLabel.Text = StringTable.agL();
                this.profileStatusLabel.Font = new System.Drawing.Font(this.profileStatusLabel.Font.FontFamily.Name, this.profileStatusLabel.Font.Size, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                this.profileStatusLabel.ForeColor = Profile.ActiveProfile;
            }
            else
            {
                this.statusMenuItem.ForeColor = Profile.InactiveProfile;
                this.profileStatusLabel.Text = StringTable.Text3403();
                this.profileStatusLabel.Font = new System.Drawing.Font(this.profileStatusLabel.Font.FontFamily.Name, this.profileStatusLabel.Font.Size, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                this.profileStatusLabel.ForeColor = Profile.InactiveProfile;
            }
        }

        /// <summary>
        /// Applies the host's theme to the whole grid: default font, background and selection
        /// colours first, then per row. Rows holding the inactive value get NetworkColor on
        /// MemoryColor with RowFontStyle; every other row gets CpuColor on DiskColor with
        /// HeaderFontStyle, the same pairs FillGrid, SetRuleActive and StyleCurrentRow use.
        /// </summary>
        public void ApplyRowStyles()
        {
            try
            {
                this.rulesGrid.DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, this.gridFontSize, this.Host.HeaderFontStyle);
                this.rulesGrid.DefaultCellStyle.BackColor = this.Host.DiskColor;
                this.rulesGrid.DefaultCellStyle.SelectionBackColor = this.Host.HighlightColor;
                this.rulesGrid.DefaultCellStyle.SelectionForeColor = this.Host.CpuColor;
                foreach (DataGridViewRow row in this.rulesGrid.Rows)
                {
                    if (row.Cells[6].Value.ToString() == StringTable.hL())
                    {
                        row.DefaultCellStyle.ForeColor = this.Host.NetworkColor;
                        row.DefaultCellStyle.BackColor = this.Host.MemoryColor;
                        row.DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, this.gridFontSize, this.Host.RowFontStyle);
                    }
                    else
                    {
                        row.DefaultCellStyle.ForeColor = this.Host.CpuColor;
                        row.DefaultCellStyle.BackColor = this.Host.DiskColor;
                        row.DefaultCellStyle.Font = new System.Drawing.Font(this.gridFontName, this.gridFontSize, this.Host.HeaderFontStyle);
                    }
                }
                if (this.Host.VerboseLogging)
                {
                    this.Host.Logger.A(LogLevel.C,
                        StringTable.Text3404() + this.Host.HeaderFontStyle.ToString() +
                        StringTable.CA() + this.Host.DiskColor.ToString() + StringTable.CA() +
                        this.Host.HighlightColor.ToString() + StringTable.CA() +
                        this.Host.NetworkColor.ToString() +
                        StringTable.CA() + this.Host.MemoryColor.ToString() + StringTable.CA() +
                        this.Host.RowFontStyle.ToString() + StringTable.CA() + this.Host.CpuColor.ToString());
                }
            }
            catch (Exception ex)
            {
                this.Host.Logger.A(LogLevel.D, StringTable.Text3405() + ex.Message + StringTable.D());
                if (this.Host != null)
                {
                    this.Host.Logger.A(LogLevel.C,
                        StringTable.Text3404() + this.Host.HeaderFontStyle.ToString() +
                        StringTable.CA() + this.Host.DiskColor.ToString() + StringTable.CA() +
                        this.Host.HighlightColor.ToString() + StringTable.CA() +
                        this.Host.NetworkColor.ToString() +
                        StringTable.CA() + this.Host.MemoryColor.ToString() + StringTable.CA() +
                        this.Host.RowFontStyle.ToString() + StringTable.CA() + this.Host.CpuColor.ToString());
                }
                MessageBox.Show(StringTable.Text3405() + ex.Message + StringTable.D(), StringTable.Text3406(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The Exit item closes through the same OnFormClosing checks as the close box.
        /// </summary>
        private void OnExitMenuItemClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The rename path builds the same G type, passing the current profile name and false in
        /// place of a generated name and true.
        /// </summary>
        private void OnNewProfileClick(object sender, EventArgs e)
        {
            this.Host.Logger.A(LogLevel.bwd, StringTable.Text3407());
            G dialog = new G(this,
                    Profile.GetNextAvailableName(
                        this.profiles, StringTable.Text3408()), true);
            dialog.ShowDialog(this);
            this.Host.Logger.A(LogLevel.bwd, StringTable.Text3409());
        }

        /// <summary>
        /// Adds an empty profile named name and switches to it, returning true. When Profile.Exists
        /// reports the name taken, the thrown exception becomes an error box (unless
        /// MainForm.SilentMode) and a false result. The current rules go back into the old profile
        /// first so they survive the switch.
        /// </summary>
        public bool CreateProfile(string name)
        {
            try
            {
                if (Profile.Exists(this.profiles, name, true))
                {
                    throw new Exception(StringTable.Text3410() + name + StringTable.adH());
                }
                if (this.Host.VerboseLogging)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.adI());
                }
                this.currentProfile.SetRules(this.rules);
                // The new Id is one above the highest existing Id: Ids 1, 2 and 5 give 6. Max
                // throws on an empty list, which the catch turns into a false return.
                int maxId = this.profiles.Select(_ => _.GetID()).Max();
                if (this.Host.VerboseLogging)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.adi());
                }
                // The new profile starts with no rules; SetAsEnabled by name then makes it the one
                // LoadEnabledProfile picks.
                this.profiles.Add(new global::AutoStandByPro.Profile(name, maxId + 1, new List<global::AutoStandByPro.Rule>()));
                global::AutoStandByPro.Profile.SetAsEnabled(this.profiles, name);
                if (this.Host.VerboseLogging)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3411());
                }
                this.BuildProfileMenu();
                this.LoadEnabledProfile();
                this.FillGrid();
                this.MarkChanged();
                return true;
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.GetString2217() + ex.Message + StringTable.D());
                if (!MainForm.SilentMode)
                {
                    MessageBox.Show(StringTable.GetString2217() + ex.Message + StringTable.D(), StringTable.Text3412(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Renames currentProfile while keeping its Id, after Profile.Exists, called with false
        /// where CreateProfile passes true, finds no clash. A clash becomes an error box (unless
        /// MainForm.SilentMode) and a false result. The Profile menu caption is set directly
        /// because LoadEnabledProfile, which normally sets it, is not called here.
        /// </summary>
        public bool RenameProfile(string name)
        {
            try
            {
                if (Profile.Exists(this.profiles, name, false))
                {
                    throw new Exception(StringTable.Text3410() + name +
                        StringTable.adH());
                }
                if (this.Host.VerboseLogging)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3413());
                }
                this.currentProfile.SetNameAndID(name, this.currentProfile.GetID());
                if (this.Host.VerboseLogging)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3411());
                }
                this.BuildProfileMenu();
                profileMenuItem.Text = this.currentProfile.GetName();
                this.MarkChanged();
                return true;
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.GetString2217() + ex.Message + StringTable.D());
                if (!MainForm.SilentMode)
                {
                    MessageBox.Show(StringTable.GetString2217() + ex.Message + StringTable.D(), StringTable.Text3412(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Shows G modally with the current profile name and false.
        /// </summary>
        void ShowRenameProfileDialog()
        {
            this.Host.Logger.A(LogLevel.bwd, StringTable.Text3414());
            G dialog = new G(this, this.currentProfile.GetName(), false);
            dialog.ShowDialog(this);
            this.Host.Logger.A(LogLevel.bwd, StringTable.Text3415());
        }

        /// <summary>
        /// After a Yes/No box defaulting to No, removes currentProfile from the list. If others
        /// remain, the one with the highest Id is enabled (Ids 1, 3 and 4 leave 4 enabled); if none
        /// remain, an empty profile with Id 1 named Host.defaultProfileName is added and enabled,
        /// so the list never ends empty. Menu, rules and grid then reload and the change counts as
        /// unsaved, nothing being written to disk yet.
        /// </summary>
        void DeleteCurrentProfile()
        {
            bool removed = false;
            string name = StringTable.R();
            try
            {
                name = this.currentProfile.GetName();
                if (MessageBox.Show(StringTable.Text3416() + name + StringTable.Text3417(), StringTable.Text3418(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3419() + name + StringTable.aT());
                    if (this.Host.VerboseLogging)
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3420() + ((object)this.currentProfile)?.ToString() + StringTable.Fw());
                    }
                    removed = this.profiles.Remove(this.currentProfile);
                    if (!removed)
                    {
                        if (this.Host.VerboseLogging)
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3421() + name + StringTable.aT());
                        }
                        // A failed removal is turned into an exception so the catch shows a single
                        // error box.
                        throw new Exception(StringTable.Text3422());
                    }
                    else
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.adL() + name + StringTable.Text3423());
                        MessageBox.Show(StringTable.adL() + name + StringTable.Text3423(), StringTable.Text3424(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (this.Host.VerboseLogging)
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3425());
                        }
                        if (this.profiles.Count >= 1)
                        {
                            int maxId = this.profiles.Select(_ => _.GetID()).Max();
                            if (this.Host.VerboseLogging)
                            {
                                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3426() + maxId.ToString() + StringTable.Text3427());
                            }
                            global::AutoStandByPro.Profile.SetAsEnabled(this.profiles, maxId);
                        }
                        else
                        {
                            if (this.Host.VerboseLogging)
                            {
                                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3428());
                            }
                            this.profiles.Add(new global::AutoStandByPro.Profile(this.Host.defaultProfileName, 1, new List<global::AutoStandByPro.Rule>()));
                            global::AutoStandByPro.Profile.SetAsEnabled(this.profiles, this.Host.defaultProfileName);
                            MessageBox.Show(StringTable.Text3429() + this.Host.defaultProfileName + StringTable.Text3430(), StringTable.Text3431(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if (this.Host.VerboseLogging)
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3411());
                        }
                        this.BuildProfileMenu();
                        this.LoadEnabledProfile();
                        this.FillGrid();
                        this.MarkChanged();
                    }
                }
                else
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3432() + name + StringTable.D());
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3433() + ex.Message + StringTable.D());
                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3434() + name + StringTable.CA() + removed.ToString());
                MessageBox.Show(StringTable.Text3433() + ex.Message + StringTable.D(), StringTable.Text3435(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnRenameProfileClick(object sender, EventArgs e)
        {
            this.ShowRenameProfileDialog();
        }

        private void OnDeleteProfileClick(object sender, EventArgs e)
        {
            this.DeleteCurrentProfile();
        }

        private void OnExportAllClick(object sender, EventArgs e)
        {
            this.ExportAllProfiles();
        }

        /// <summary>
        /// Writes every working profile to a file the user picks, in the same format as the profile
        /// file. Current rules are handed back to currentProfile first, so unsaved grid edits are
        /// included. The dialog's own overwrite prompt is off and the code asks instead with a
        /// Yes/No box defaulting to No; declining shows a warning and writes nothing. The suggested
        /// file name is StringTable text followed by the current time in a StringTable format.
        /// </summary>
        void ExportAllProfiles()
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FilterIndex = 1;
                dialog.OverwritePrompt = false;
                dialog.InitialDirectory = MainForm.FullConfigPath;
                dialog.FileName = StringTable.Text3436() + DateTime.Now.ToString(StringTable.II());
                this.currentProfile.SetRules(this.rules);
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(dialog.FileName))
                    {
                        if (MessageBox.Show(StringTable.Ii() + dialog.FileName + StringTable.IJ(), StringTable.Ij(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            if (this.SerializeToFile<List<Profile>>(this.profiles, dialog.FileName))
                            {
                                MessageBox.Show(StringTable.Text3437() + dialog.FileName + StringTable.D(), StringTable.Text3438(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                // A failed write becomes an exception, so besides
                                // SerializeToFile's own error box the catch shows a second one.
                                throw new Exception(StringTable.Text3439());
                            }
                        }
                        else
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3440());
                            MessageBox.Show(StringTable.Text3440(), StringTable.Text3441(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        if (this.SerializeToFile<List<Profile>>(this.profiles, dialog.FileName))
                        {
                            MessageBox.Show(StringTable.Text3442() + dialog.FileName + StringTable.D(), StringTable.Text3438(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            throw new Exception(StringTable.Text3439());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3443() + ex.Message + StringTable.h());
                MessageBox.Show(StringTable.Text3443() + ex.Message + StringTable.D(), StringTable.Text3444(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnImportAllClick(object sender, EventArgs e)
        {
            this.ImportAllProfiles();
        }

        /// <summary>
        /// Replaces the whole working profile list with one read from a chosen file through
        /// Host.LoadListGz, after a Yes/No box defaulting to No. An empty list is rejected with a
        /// warning. The loaded list is used as it is, without cloning and without first handing the
        /// current rules back, so grid edits not yet saved are dropped. LoadEnabledProfile then
        /// needs an enabled profile in the file or it throws into the catch.
        /// </summary>
        void ImportAllProfiles()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FilterIndex = 1;
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = MainForm.FullConfigPath;
                dialog.FileName = StringTable.Text3436();
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (MessageBox.Show(StringTable.Text3445(), StringTable.Text3446(), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3447());
                        List<Profile> imported = this.Host.LoadListGz<Profile>(dialog.FileName);
                        if (imported.Count == 0)
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3448() + dialog.FileName + StringTable.D());
                            MessageBox.Show(StringTable.Text3448() + dialog.FileName + StringTable.D(), StringTable.Text3449(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3450());
                            MessageBox.Show(StringTable.Text3451(), StringTable.Text3452(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.profiles = imported;
                            this.BuildProfileMenu();
                            this.LoadEnabledProfile();
                            LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3453());
                            this.FillGrid();
                            this.MarkChanged();
                        }
                    }
                    else
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3454());
                        MessageBox.Show(StringTable.Text3455(), StringTable.Text3456(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3457() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3458() + ex.Message + StringTable.D(), StringTable.HI(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnImportProfileClick(object sender, EventArgs e)
        {
            this.ImportProfile();
        }

        /// <summary>
        /// Adds one profile from a file that must hold exactly one; zero or several are rejected
        /// with a warning. If Profile.Exists reports a clash, the user can accept the name
        /// Profile.GetNextAvailableName offers or cancel the import entirely. The imported profile
        /// is then enabled, its rules get the version from StringTable.fF(), it is added,
        /// Profile.SetCorrectIDs runs over the list, and SetAsEnabled by name makes it the shown
        /// profile.
        /// </summary>
        void ImportProfile()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FilterIndex = 1;
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = MainForm.FullConfigPath;
                dialog.FileName = StringTable.Text3459();
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.IN() + dialog.FileName + StringTable.D());
                    List<Profile> imported = this.Host.LoadListGz<Profile>(dialog.FileName);
                    if (imported.Count == 0 || imported.Count > 1)
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3460() + dialog.FileName + StringTable.D());
                        MessageBox.Show(StringTable.Text3460() + dialog.FileName + StringTable.D(), StringTable.Text3461(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        global::AutoStandByPro.Profile profile = imported.ElementAt(0);
                        if (Profile.Exists(this.profiles, profile, true))
                        {
                            string newName = Profile.GetNextAvailableName(this.profiles, profile.GetName());
                            if (MessageBox.Show(StringTable.Text3462() + profile.GetName() + StringTable.Text3463() + newName + StringTable.Text3464() + System.Environment.NewLine + System.Environment.NewLine + StringTable.Text3465(), StringTable.adh(), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                            {
                                LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3466() + newName);
                                profile.SetName(newName);
                            }
                            else
                            {
                                LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.Text3467());
                                MessageBox.Show(StringTable.Text3467(), StringTable.Text3468(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        // Handing the current rules back before switching keeps the old profile's
                        // grid edits in the list.
                        this.currentProfile.SetRules(this.rules);
                        profile.SetEnabled(true);
                        Rule.SetRulesVersion(profile.GetRules(), StringTable.fF());
                        this.profiles.Add(profile);
                        Profile.SetCorrectIDs(profiles);
                        Profile.SetAsEnabled(this.profiles, profile.GetName());
                        this.BuildProfileMenu();
                        this.LoadEnabledProfile();
                        LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3469());
                        this.FillGrid();
                        this.MarkChanged();
                        LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3470());
                        MessageBox.Show(StringTable.Text3470(), StringTable.Text3471(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3472() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3473() + ex.Message + StringTable.D(), StringTable.IS(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void OnExportProfileClick(object sender, EventArgs e)
        {
            this.ExportProfile();
        }

        /// <summary>
        /// Exports currentProfile alone, wrapped in a one-element list: the one-profile shape that
        /// ImportProfile and MergeProfile require. The suggested name is the profile name followed
        /// by the formatted time. Overwriting is confirmed by the code; declining writes nothing
        /// and shows nothing. The current rules are handed to the profile only after the user
        /// confirms the file dialog.
        /// </summary>
        void ExportProfile()
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FilterIndex = 1;
                dialog.OverwritePrompt = false;
                dialog.InitialDirectory = MainForm.FullConfigPath;
                dialog.FileName = this.currentProfile.GetName() + DateTime.Now.ToString(StringTable.II());
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.currentProfile.SetRules(this.rules);
                    List<Profile> export = new List<Profile>();
                    export.Add(this.currentProfile);
                    if (File.Exists(dialog.FileName))
                    {
                        if (MessageBox.Show(StringTable.Ii() + dialog.FileName + StringTable.IJ(), StringTable.Ij(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            if (this.SerializeToFile<List<Profile>>(export, dialog.FileName))
                            {
                                MessageBox.Show(StringTable.IK() + dialog.FileName + StringTable.D(), StringTable.Ik(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show(StringTable.IL(), StringTable.Il(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        if (this.SerializeToFile<List<Profile>>(export, dialog.FileName))
                        {
                            MessageBox.Show(StringTable.IK() + dialog.FileName + StringTable.D(), StringTable.Ik(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(StringTable.IL(), StringTable.Il(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3474() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3475() + ex.Message + StringTable.D(), StringTable.Text3476(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnMergeProfileClick(object sender, EventArgs e)
        {
            this.MergeProfile();
        }

        /// <summary>
        /// Appends the rules of a one-profile file to the current rules after a Yes/No box
        /// defaulting to No. The imported Profile object then takes over: it receives the merged
        /// list and the current name, the existing profile with that name is removed, and the
        /// imported one is enabled, added and made currentProfile. Any other settings that object
        /// carries come from the file.
        /// </summary>
        void MergeProfile()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.FilterIndex = 1;
                dialog.Multiselect = false;
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = MainForm.FullConfigPath;
                dialog.FileName = StringTable.Text3459();
                dialog.ShowHelp = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {

                    if (MessageBox.Show(StringTable.Text3477(), StringTable.Text3478(), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3479() + dialog.FileName + StringTable.D());
                        List<Profile> imported = this.Host.LoadListGz<Profile>(dialog.FileName);
                        if (imported.Count == 0 || imported.Count > 1)
                        {
                            LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.In() + dialog.FileName + StringTable.D());
                            MessageBox.Show(StringTable.In() + dialog.FileName + StringTable.D(), StringTable.IO(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            global::AutoStandByPro.Profile profile = imported.ElementAt(0);
                            int maxId = Rule.GetMaxID(this.rules);
                            List<Rule> importedRules = profile.GetRules();
                            // Rule.SetSequenceIDs starts the imported rules at Rule.GetMaxID + 1.
                            // FillGrid needs Ids equal to positions, so with four current rules at
                            // Ids 1–4 the imported ones have to continue from 5.
                            Rule.SetSequenceIDs(importedRules, maxId + 1);
                            this.rules.AddRange(importedRules);
                            profile.SetRules(this.rules);
                            profile.SetName(this.currentProfile.GetName());
                            // Found by a case-insensitive name match through IsCurrentProfile, so
                            // a profile whose name differs only in letter case is the one
                            // replaced.
                            Profile existing = this.profiles.Find(this.IsCurrentProfile);
                            this.profiles.Remove(existing);
                            profile.SetEnabled(true);
                            Rule.SetRulesVersion(profile.GetRules(), StringTable.fF());
                            this.profiles.Add(profile);
                            this.currentProfile = profile;
                            Profile.SetCorrectIDs(profiles);
                            LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3469());
                            this.FillGrid();
                            this.MarkChanged();
                            LogLevel.A(MainForm.logFilePath, LogLevel.bwd, StringTable.Text3480());
                            MessageBox.Show(StringTable.Text3481(), StringTable.Text3482(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        LogLevel.A(MainForm.logFilePath, LogLevel.c, StringTable.IQ());
                        MessageBox.Show(StringTable.IQ(), StringTable.Iq(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.IR() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.IR() + ex.Message + StringTable.D(), StringTable.IS(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnApplyClick(object sender, EventArgs e)
        {
            this.SaveAndApply();
        }

        /// <summary>
        /// Public reload from disk without any confirmation: profiles are re-read and cloned, the
        /// enabled profile loaded, the menu rebuilt, the grid filled from a fresh copy of the rules
        /// and the unsaved flags cleared. Unlike the Reload button it does not refresh the status
        /// menu or label.
        /// </summary>
        public void Reload()
        {
            if (this.Host.VerboseLogging)
            {
                this.Host.Logger.A(LogLevel.C, StringTable.Text3483());
            }
            if (this.Host.VerboseLogging)
            {
                this.Host.Logger.A(LogLevel.C, StringTable.Text3484());
            }
            this.LoadProfilesFromDisk();
            this.LoadEnabledProfile();
            this.BuildProfileMenu();
            this.SetRules(this.rules);
            this.ClearChanged();
            if (this.Host.VerboseLogging)
            {
                this.Host.Logger.A(LogLevel.C, StringTable.Text3485());
            }
        }

        /// <summary>
        /// Attached to CellClick in InitializeComponent; selection changes are handled through
        /// OnGridSelectionChanged instead.
        /// </summary>
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void OnContextEnableClick(object sender, EventArgs e)
        {
            this.EnableSelectedRules();
        }

        /// <summary>
        /// Enables the selected rules, refreshes the Selected and All items and sets the toggle
        /// caption to If() whichever rules changed. Exceptions are only passed to LogLevel.A.
        /// </summary>
        void EnableSelectedRules()
        {
            try
            {
                this.SetSelectedRulesActive(true);
                this.UpdateSelectedMenuItems();
                this.UpdateAllMenuItems();
                this.toggleButton.Text = StringTable.If();
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3486() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Mirror of EnableSelectedRules for disabling; the toggle caption becomes IF().
        /// </summary>
        void DisableSelectedRules()
        {
            try
            {
                this.SetSelectedRulesActive(false);
                this.UpdateSelectedMenuItems();
                this.UpdateAllMenuItems();
                this.toggleButton.Text = StringTable.IF();
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3487() + ex.Message + StringTable.D());
            }
        }

        private void OnContextDisableClick(object sender, EventArgs e)
        {
            this.DisableSelectedRules();
        }

        private void OnContextDeleteClick(object sender, EventArgs e)
        {
            this.DeleteSelectedRules();
        }

        /// <summary>
        /// Builds a fresh right-click menu each time with enable, disable and delete items,
        /// captioned from one set of StringTable texts for a single selected row and another for
        /// several. Enable is on when any selected row's status text differs from the active value,
        /// disable when any equals it, and delete is always on. The items call the same methods as
        /// the Profile menu's Selected items.
        /// </summary>
        ContextMenu BuildContextMenu()
        {
            ContextMenu menu = new ContextMenu();
            MenuItem enableItem;
            MenuItem disableItem;
            MenuItem deleteItem;
            if (this.rulesGrid.SelectedRows.Count == 1)
            {
                enableItem = new MenuItem(StringTable.Text3488());
                disableItem = new MenuItem(StringTable.LoadString1905());
                deleteItem = new MenuItem(StringTable.GetString1214());
            }
            else
            {
                enableItem = new MenuItem(StringTable.it());
                disableItem = new MenuItem(StringTable.Text3489());
                deleteItem = new MenuItem(StringTable.aGC());
            }
            menu.MenuItems.Add(enableItem);
            menu.MenuItems.Add(disableItem);
            menu.MenuItems.Add(deleteItem);
            enableItem.Click += new EventHandler(this.OnContextEnableClick);
            disableItem.Click += new EventHandler(this.OnContextDisableClick);
            deleteItem.Click += new EventHandler(this.OnContextDeleteClick);
            menu.MenuItems[0].Enabled = false;
            menu.MenuItems[1].Enabled = false;
            foreach (DataGridViewRow row in this.rulesGrid.SelectedRows)
            {
                if (row.Cells[6].Value.ToString() == StringTable.hF())
                {
                    menu.MenuItems[1].Enabled = true;
                }
                else
                {
                    menu.MenuItems[0].Enabled = true;
                }
            }
            return menu;
        }

        /// <summary>
        /// A right-button press on a row that is not selected makes it the only selected row, so
        /// the menu shown by OnGridCellMouseClick acts on the row under the pointer; pressing a row
        /// that is already selected keeps a multi-row selection. Presses outside any row give
        /// RowIndex −1 and are ignored.
        /// </summary>
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    DataGridView.HitTestInfo hit = this.rulesGrid.HitTest(e.X, e.Y);
                    if (hit.RowIndex >= 0)
                    {
                        if (!this.rulesGrid.Rows[hit.RowIndex].Selected)
                        {
                            this.rulesGrid.ClearSelection();
                            this.rulesGrid.Rows[hit.RowIndex].Selected = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3490() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Shows the context menu at the pointer only when the clicked row is selected, which
        /// OnGridMouseDown has already arranged for right clicks.
        /// </summary>
        private void OnGridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (this.rulesGrid.Rows[e.RowIndex].Selected)
                        {
                            var menu = this.BuildContextMenu();
                            menu.Show(rulesGrid, rulesGrid.PointToClient(Cursor.Position));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3491() + ex.Message + StringTable.D());
            }
        }

        private void OnDisableSelectedClick(object sender, EventArgs e)
        {
            this.DisableSelectedRules();
        }

        private void OnEnableSelectedClick(object sender, EventArgs e)
        {
            this.EnableSelectedRules();
        }

        /// <summary>
        /// Enables every rule quietly, then refreshes both item groups; rules that could not be
        /// enabled are not reported.
        /// </summary>
        private void OnEnableAllClick(object sender, EventArgs e)
        {
            this.SetAllRulesActive(true);
            this.UpdateSelectedMenuItems();
            this.UpdateAllMenuItems();
            this.toggleButton.Text = StringTable.If();
        }

        /// <summary>
        /// Disables every rule; disabling never fails in SetRuleActive, so all rows end inactive.
        /// </summary>
        private void OnDisableAllClick(object sender, EventArgs e)
        {
            this.SetAllRulesActive(false);
            this.UpdateSelectedMenuItems();
            this.UpdateAllMenuItems();
            this.toggleButton.Text = StringTable.IF();
        }

        private void OnDeleteSelectedClick(object sender, EventArgs e)
        {
            this.DeleteSelectedRules();
        }

        private void OnDeleteAllClick(object sender, EventArgs e)
        {
            this.DeleteAllRules();
        }

        /// <summary>
        /// Clears all ten status check marks, so that CheckStatusMenuItems leaves only the items it
        /// is given checked.
        /// </summary>
        void UncheckStatusMenuItems()
        {
            this.alwaysActiveMenuItem.Checked = false;
            this.alwaysInactiveMenuItem.Checked = false;
            this.activeWeekdaysMenuItem.Checked = false;
            this.activeWeekendsMenuItem.Checked = false;
            this.activeCustomMenuItem.Checked = false;
            this.inactiveWeekdaysMenuItem.Checked = false;
            this.inactiveWeekendsMenuItem.Checked = false;
            this.inactiveCustomMenuItem.Checked = false;
            this.activeDuringMenuItem.Checked = false;
            this.inactiveDuringMenuItem.Checked = false;
        }

        private void CheckStatusMenuItems(System.Windows.Forms.ToolStripMenuItem[] items)
        {
            try
            {
                this.UncheckStatusMenuItems();
                foreach (System.Windows.Forms.ToolStripMenuItem item in items)
                {
                    item.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3492() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Gives menuItem a bold, underlined copy of its font and each direct child whose runtime
        /// type is exactly ToolStripMenuItem a regular one; separators and subclasses fail the
        /// exact type test and are left alone. Returns the same item.
        /// </summary>
        public static ToolStripMenuItem BoldMenuItem(ToolStripMenuItem menuItem)
        {
            try
            {
                menuItem.Font = ChangeFontStyle(menuItem.Font, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
                Type menuItemType = typeof(ToolStripMenuItem);
                foreach (Object child in menuItem.DropDownItems)
                {
                    if (menuItemType.Equals(child.GetType()))
                    {
                        ToolStripMenuItem childItem = (ToolStripMenuItem)child;
                        childItem.Font = ChangeFontStyle(childItem.Font, System.Drawing.FontStyle.Regular);
                    }
                }
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3493() + ex.Message + StringTable.D());
            }
            return menuItem;
        }

        /// <summary>
        /// Builds a new Font from the given font's family name and size with style. The Font
        /// constructor throws when the family lacks that style; that is caught and null is
        /// returned.
        /// </summary>
        public static System.Drawing.Font ChangeFontStyle(System.Drawing.Font font, System.Drawing.FontStyle style)
        {
            System.Drawing.Font result = null;
            try
            {
                result = new System.Drawing.Font(font.FontFamily.Name, font.Size, style);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3494() + ex.Message + StringTable.D());
            }
            return result;
        }

        /// <summary>
        /// Reapplies BoldMenuItem to the Status menu and its direct children.
        /// </summary>
        void BoldStatusMenu(bool active)
        {
            try
            {
                this.statusMenuItem = MainForm2.BoldMenuItem(this.statusMenuItem);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3495() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// ApplyStatus is for user choices: it checks the items, writes the status into
        /// currentProfile through SetProfileStatus, which also refreshes the label and marks the
        /// change unsaved, and restyles the menu. ShowStatus, used when loading, does only the
        /// visual part.
        /// </summary>
        void ApplyStatus(bool active, ToolStripMenuItem[] items)
        {
            this.CheckStatusMenuItems(items);
            this.SetProfileStatus(active);
            this.BoldStatusMenu(active);
        }

        void ShowStatus(bool active, ToolStripMenuItem[] items)
        {
            this.CheckStatusMenuItems(items);
            this.BoldStatusMenu(active);
        }

        /// <summary>
        /// Always active: status true and status menu (0, 0), the pair ApplyStatusMenuState maps
        /// back to this item.
        /// </summary>
        private void OnAlwaysActiveClick(object sender, EventArgs e)
        {

            try
            {
                this.ApplyStatus(true, new ToolStripMenuItem[]
                {
                    this.alwaysActiveMenuItem
                });
                this.currentProfile.SetStatusMenu(0, 0);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3496() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3496() + ex.Message + StringTable.D(), StringTable.Text3497(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes active into currentProfile, refreshes the label and menu colour, and marks the
        /// change unsaved; errors are only passed to LogLevel.A.
        /// </summary>
        private void SetProfileStatus(bool active)
        {
            try
            {
                this.currentProfile.SetStatus(active);
                this.UpdateProfileStatusLabel();
                this.MarkChanged();
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3498() + ex.Message + StringTable.D());
            }
        }

        /// <summary>
        /// Always inactive: status false and status menu (1, 0).
        /// </summary>
        private void OnAlwaysInactiveClick(object sender, EventArgs e)
        {
            try
            {
                this.ApplyStatus(false, new ToolStripMenuItem[]
                {
                    this.alwaysInactiveMenuItem
                });
                this.currentProfile.SetStatusMenu(1, 0);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3499() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3499() + ex.Message + StringTable.D(), StringTable.Text3497(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Schedule-based choices are refused with an information box while MainForm.IsRunning is
        /// false; the callers then return without changing anything.
        /// </summary>
        private bool EnsureRunning()
        {
            if (!MainForm.IsRunning)
            {
                MessageBox.Show(StringTable.Text3500(), StringTable.LoadString1901(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Active on weekdays: status true when today's DayOfWeek number lies between
        /// ProfileActivityPeriod.Monday and ProfileActivityPeriod.Friday, false otherwise, and
        /// status menu (2, 0) is stored. DayOfWeek numbers run from Sunday = 0 to Saturday = 6. The
        /// status reflects only the moment of the click; ApplyStatusMenuState recomputes it through
        /// Profile.CheckAndSetupProfileStatus on load, profile switch and reload.
        /// </summary>
        private void OnActiveWeekdaysClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                int today = (int)DateTime.Now.DayOfWeek;
                if (today >= global::AutoStandByPro.ProfileActivityPeriod.Monday && today <= global::AutoStandByPro.ProfileActivityPeriod.Friday)
                {
                    this.ApplyStatus(true, new ToolStripMenuItem[]
                    {
                        this.activeDuringMenuItem,
                        this.activeWeekdaysMenuItem
                    });
                }
                else
                {
                    this.ApplyStatus(false, new ToolStripMenuItem[]
                    {
                        this.activeDuringMenuItem,
                        this.activeWeekdaysMenuItem
                    });
                }
                this.currentProfile.SetStatusMenu(2, 0);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3501() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3502() + ex.Message + StringTable.D(), StringTable.Text3503(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Active on weekends: status true when today's number equals
        /// ProfileActivityPeriod.Saturday or ProfileActivityPeriod.Sunday, false otherwise; stores
        /// (2, 1).
        /// </summary>
        private void OnActiveWeekendsClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                int today = (int)DateTime.Now.DayOfWeek;
                if (today == global::AutoStandByPro.ProfileActivityPeriod.Saturday || today == global::AutoStandByPro.ProfileActivityPeriod.Sunday)
                {
                    this.ApplyStatus(true, new ToolStripMenuItem[]
                    {
                        this.activeDuringMenuItem,
                        this.activeWeekendsMenuItem
                    });
                }
                else
                {
                    this.ApplyStatus(false, new ToolStripMenuItem[]
                    {
                        this.activeDuringMenuItem,
                        this.activeWeekendsMenuItem
                    });
                }
                this.currentProfile.SetStatusMenu(2, 1);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3504() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3505() + ex.Message + StringTable.D(), StringTable.Text3506(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens PeriodEditorForm modally on the profile's active periods with true. It goes 250
        /// pixels right of (50 + 200) and 12 below (50 − 38) this form's corner, shifted left by
        /// half the form's width plus 10 when docked.
        /// </summary>
        private void OnActiveCustomClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                this.dialogX = this.Location.X + this.dialogOffset + 200;
                this.dialogY = this.Location.Y + this.dialogOffset - 38;
                if (this.Host.IsDocked())
                {
                    this.dialogX = this.dialogX - (this.Size.Width / 2) - 10;
                }
                this.periodEditor = new PeriodEditorForm(this,
                this.currentProfile.GetProfileActivityPeriodActive(), true);
                this.periodEditor.Location = new Point(this.dialogX, this.dialogY);
                this.periodEditor.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3507() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3507() + ex.Message + StringTable.D(), StringTable.Text3508(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Inverse of the active weekday case: on a weekday the profile is set inactive, otherwise
        /// active; stores (3, 0).
        /// </summary>
        private void OnInactiveWeekdaysClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                int today = (int)DateTime.Now.DayOfWeek;
                if (today >= global::AutoStandByPro.ProfileActivityPeriod.Monday && today <= global::AutoStandByPro.ProfileActivityPeriod.Friday)
                {
                    this.ApplyStatus(false, new ToolStripMenuItem[]
                    {
                        this.inactiveDuringMenuItem,
                        this.inactiveWeekdaysMenuItem
                    });
                }
                else
                {
                    this.ApplyStatus(true, new ToolStripMenuItem[]
                    {
                        this.inactiveDuringMenuItem,
                        this.inactiveWeekdaysMenuItem
                    });
                }
                this.currentProfile.SetStatusMenu(3, 0);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3509() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3510() + ex.Message + StringTable.D(), StringTable.Text3503(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Inactive on weekends: status false on Saturday or Sunday, true otherwise; stores (3, 1).
        /// </summary>
        private void OnInactiveWeekendsClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                int today = (int)DateTime.Now.DayOfWeek;
                if (today == global::AutoStandByPro.ProfileActivityPeriod.Saturday || today == global::AutoStandByPro.ProfileActivityPeriod.Sunday)
                {
                    this.ApplyStatus(false, new ToolStripMenuItem[]
                    {
                        this.inactiveDuringMenuItem,
                        this.inactiveWeekendsMenuItem
                    });
                }
                else
                {
                    this.ApplyStatus(true, new ToolStripMenuItem[]
                    {
                        this.inactiveDuringMenuItem,
                        this.inactiveWeekendsMenuItem
                    });
                }
                this.currentProfile.SetStatusMenu(3, 1);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3511() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3512() + ex.Message + StringTable.D(), StringTable.Text3506(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same placement as OnActiveCustomClick, on the profile's inactive periods and with false.
        /// </summary>
        private void OnInactiveCustomClick(object sender, EventArgs e)
        {
            try
            {
                if (!this.EnsureRunning())
                {
                    return;
                }
                this.dialogX = this.Location.X + this.dialogOffset + 200;
                this.dialogY = this.Location.Y + this.dialogOffset - 38;
                if (this.Host.IsDocked())
                {
                    this.dialogX = this.dialogX - (this.Size.Width / 2) - 10;
                }
                this.periodEditor = new PeriodEditorForm(this,
                this.currentProfile.GetProfileActivityPeriodInactive(), false);
                this.periodEditor.Location = new Point(this.dialogX, this.dialogY);
                this.periodEditor.ShowDialog(this);
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3507() + ex.Message + StringTable.D());
                MessageBox.Show(StringTable.Text3507() + ex.Message + StringTable.D(), StringTable.Text3508(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores periods as the profile's active or inactive schedule and sets the status from
        /// them: for active periods the status is
        /// ProfileActivityPeriod.CheckIfInActivityPeriod(periods), for inactive ones its negation,
        /// so being inside an inactive period makes the profile inactive. The status menus (2, 2)
        /// and (3, 2) match the custom items. Returns false only when a step throws.
        /// </summary>
        public bool SetActivityPeriods(List<global::AutoStandByPro.ProfileActivityPeriod> periods, bool activePeriods)
        {
            bool success = false;
            try
            {
                if (activePeriods)
                {
                    this.currentProfile.SetProfileActivityPeriodActive(periods);
                    this.ApplyStatus(global::AutoStandByPro.ProfileActivityPeriod.CheckIfInActivityPeriod(periods), new ToolStripMenuItem[]
                    {
                        this.activeDuringMenuItem,
                        this.activeCustomMenuItem
                    });
                    this.currentProfile.SetStatusMenu(2, 2);
                }
                else
                {
                    this.currentProfile.SetProfileActivityPeriodInactive(periods);
                    this.ApplyStatus(!global::AutoStandByPro.ProfileActivityPeriod.CheckIfInActivityPeriod(periods), new ToolStripMenuItem[]
                    {
                        this.inactiveDuringMenuItem,
                        this.inactiveCustomMenuItem
                    });
                    this.currentProfile.SetStatusMenu(3, 2);
                }
                success = true;
            }
            catch (Exception ex)
            {
                LogLevel.A(MainForm.logFilePath, LogLevel.D, StringTable.Text3513() + ex.Message + StringTable.D());
                LogLevel.A(MainForm.logFilePath, LogLevel.C, StringTable.Text3514() + success.ToString());
            }
            return success;
        }

        /// <summary>
        /// Predicate for List.Find in MergeProfile. Names are compared after ToLower, so "Work" and
        /// "WORK" count as the same profile.
        /// </summary>
        private bool IsCurrentProfile(Profile profile)
        {
            return profile.GetName().ToLower() == this.currentProfile.GetName().ToLower();
        }

        /// <summary>
        /// Designer dispose: components is disposed only when it has been assigned, then the base
        /// form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates and places the controls, sets the menu shortcut keys and wires
        /// the button, menu, grid and form event handlers. Save, Reload and Apply start disabled
        /// until MarkChanged turns them on. The grid is read-only and allows no user-added or
        /// user-deleted rows, so every row change comes from this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.ruleActionsGroupBox = new System.Windows.Forms.GroupBox();
            this.toggleButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.saveGroupBox = new System.Windows.Forms.GroupBox();
            this.reloadButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.applyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.placeholderProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.renameProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exportAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mergeProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRulesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.profileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.importProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportProfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysActiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alwaysInactiveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.activeDuringMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activeWeekdaysMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activeWeekendsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.activeCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactiveDuringMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactiveWeekdaysMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactiveWeekendsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactiveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.inactiveCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rulesGroupBox = new System.Windows.Forms.GroupBox();
            this.profileStatusLabel = new System.Windows.Forms.Label();
            this.rulesGrid = new System.Windows.Forms.DataGridView();
            this.ruleActionsGroupBox.SuspendLayout();
            this.saveGroupBox.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.rulesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rulesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // editButton
            // 
            this.editButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.editButton.Location = new System.Drawing.Point(193, 18);
            this.editButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.editButton.Name = StringTable.Text3515();
            this.editButton.Size = new System.Drawing.Size(91, 30);
            this.editButton.TabIndex = 20;
            this.editButton.Text = StringTable.Text3516();
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.OnEditButtonClick);
            // 
            // deleteButton
            // 
            this.deleteButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.deleteButton.Location = new System.Drawing.Point(99, 18);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.deleteButton.Name = StringTable.Text3517();
            this.deleteButton.Size = new System.Drawing.Size(91, 30);
            this.deleteButton.TabIndex = 18;
            this.deleteButton.Text = StringTable.ResolveString1538();
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteButtonClick);
            // 
            // newButton
            // 
            this.newButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.newButton.Location = new System.Drawing.Point(5, 18);
            this.newButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.newButton.Name = StringTable.GetString1274();
            this.newButton.Size = new System.Drawing.Size(91, 30);
            this.newButton.TabIndex = 17;
            this.newButton.Text = StringTable.GetString2084();
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.OnNewButtonClick);
            // 
            // ruleActionsGroupBox
            // 
            this.ruleActionsGroupBox.Controls.Add(this.toggleButton);
            this.ruleActionsGroupBox.Controls.Add(this.moveDownButton);
            this.ruleActionsGroupBox.Controls.Add(this.moveUpButton);
            this.ruleActionsGroupBox.Controls.Add(this.editButton);
            this.ruleActionsGroupBox.Controls.Add(this.deleteButton);
            this.ruleActionsGroupBox.Controls.Add(this.newButton);
            this.ruleActionsGroupBox.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.ruleActionsGroupBox.Location = new System.Drawing.Point(5, 325);
            this.ruleActionsGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ruleActionsGroupBox.Name = StringTable.ResolveString1523();
            this.ruleActionsGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ruleActionsGroupBox.Size = new System.Drawing.Size(588, 59);
            this.ruleActionsGroupBox.TabIndex = 29;
            this.ruleActionsGroupBox.TabStop = false;
            this.ruleActionsGroupBox.Text = StringTable.GetString1276();
            // 
            // toggleButton
            // 
            this.toggleButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.toggleButton.Location = new System.Drawing.Point(287, 18);
            this.toggleButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.toggleButton.Name = StringTable.Text3518();
            this.toggleButton.Size = new System.Drawing.Size(91, 30);
            this.toggleButton.TabIndex = 30;
            this.toggleButton.Text = StringTable.IF();
            this.toggleButton.UseVisualStyleBackColor = true;
            this.toggleButton.Click += new System.EventHandler(this.OnToggleButtonClick);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.moveDownButton.Location = new System.Drawing.Point(475, 18);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveDownButton.Name = StringTable.Text3519();
            this.moveDownButton.Size = new System.Drawing.Size(108, 30);
            this.moveDownButton.TabIndex = 29;
            this.moveDownButton.Text = StringTable.Text3520();
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.OnMoveDownClick);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.moveUpButton.Location = new System.Drawing.Point(381, 18);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveUpButton.Name = StringTable.Text3521();
            this.moveUpButton.Size = new System.Drawing.Size(91, 30);
            this.moveUpButton.TabIndex = 28;
            this.moveUpButton.Text = StringTable.Text3522();
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.OnMoveUpClick);
            // 
            // saveGroupBox
            // 
            this.saveGroupBox.Controls.Add(this.reloadButton);
            this.saveGroupBox.Controls.Add(this.closeButton);
            this.saveGroupBox.Controls.Add(this.saveButton);
            this.saveGroupBox.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.saveGroupBox.Location = new System.Drawing.Point(603, 325);
            this.saveGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saveGroupBox.Name = StringTable.ResolveString1532();
            this.saveGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saveGroupBox.Size = new System.Drawing.Size(267, 59);
            this.saveGroupBox.TabIndex = 30;
            this.saveGroupBox.TabStop = false;
            this.saveGroupBox.Text = StringTable.Text3523();
            // 
            // reloadButton
            // 
            this.reloadButton.Enabled = false;
            this.reloadButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.reloadButton.Location = new System.Drawing.Point(93, 18);
            this.reloadButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.reloadButton.Name = StringTable.Text3524();
            this.reloadButton.Size = new System.Drawing.Size(80, 30);
            this.reloadButton.TabIndex = 27;
            this.reloadButton.Text = StringTable.Text3524();
            this.reloadButton.UseVisualStyleBackColor = true;
            this.reloadButton.Click += new System.EventHandler(this.OnReloadButtonClick);
            // 
            // closeButton
            // 
            this.closeButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.closeButton.Location = new System.Drawing.Point(179, 18);
            this.closeButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.closeButton.Name = StringTable.Text3525();
            this.closeButton.Size = new System.Drawing.Size(80, 30);
            this.closeButton.TabIndex = 26;
            this.closeButton.Text = StringTable.GetString1220();
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
            // 
            // saveButton
            // 
            this.saveButton.Enabled = false;
            this.saveButton.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.saveButton.Location = new System.Drawing.Point(7, 18);
            this.saveButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.saveButton.Name = StringTable.Text3526();
            this.saveButton.Size = new System.Drawing.Size(80, 30);
            this.saveButton.TabIndex = 25;
            this.saveButton.Text = StringTable.Text3527();
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.profileMenuItem,
            this.statusMenuItem});
            this.menuStrip.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = StringTable.Text3528();
            this.menuStrip.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(875, 28);
            this.menuStrip.TabIndex = 31;
            this.menuStrip.Text = StringTable.Text3529();
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProfileMenuItem,
            this.applyMenuItem,
            this.switchProfileMenuItem,
            this.fileSeparator1,
            this.renameProfileMenuItem,
            this.deleteProfileMenuItem,
            this.fileSeparator2,
            this.exportAllMenuItem,
            this.importAllMenuItem,
            this.fileSeparator3,
            this.exitMenuItem});
            this.fileMenuItem.Name = StringTable.Text3530();
            this.fileMenuItem.Size = new System.Drawing.Size(70, 24);
            this.fileMenuItem.Text = StringTable.Text3436();
            // 
            // newProfileMenuItem
            // 
            this.newProfileMenuItem.Name = StringTable.Text3531();
            this.newProfileMenuItem.ShortcutKeyDisplayString = StringTable.GetString1326();
            this.newProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newProfileMenuItem.Size = new System.Drawing.Size(231, 24);
            this.newProfileMenuItem.Text = StringTable.Text3532();
            this.newProfileMenuItem.Click += new System.EventHandler(this.OnNewProfileClick);
            // 
            // applyMenuItem
            // 
            this.applyMenuItem.Enabled = false;
            this.applyMenuItem.Name = StringTable.Text3533();
            this.applyMenuItem.ShortcutKeyDisplayString = StringTable.Text3534();
            this.applyMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.applyMenuItem.Size = new System.Drawing.Size(231, 24);
            this.applyMenuItem.Text = StringTable.Text3535();
            this.applyMenuItem.Click += new System.EventHandler(this.OnApplyClick);
            // 
            // switchProfileMenuItem
            // 
            this.switchProfileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.placeholderProfileMenuItem});
            this.switchProfileMenuItem.Name = StringTable.GetString1329();
            this.switchProfileMenuItem.ShortcutKeyDisplayString = StringTable.R();
            this.switchProfileMenuItem.Size = new System.Drawing.Size(231, 24);
            this.switchProfileMenuItem.Text = StringTable.fl();
            // 
            // placeholderProfileMenuItem
            // 
            this.placeholderProfileMenuItem.Checked = true;
            this.placeholderProfileMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.placeholderProfileMenuItem.Enabled = false;
            this.placeholderProfileMenuItem.Name = StringTable.GetString1330();
            this.placeholderProfileMenuItem.Size = new System.Drawing.Size(152, 24);
            this.placeholderProfileMenuItem.Text = StringTable.X();
            // 
            // fileSeparator1
            // 
            this.fileSeparator1.Name = StringTable.GetString1215();
            this.fileSeparator1.Size = new System.Drawing.Size(228, 6);
            // 
            // renameProfileMenuItem
            // 
            this.renameProfileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.renameProfileMenuItem.Name = StringTable.Text3536();
            this.renameProfileMenuItem.ShortcutKeyDisplayString = StringTable.Text3537();
            this.renameProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.renameProfileMenuItem.Size = new System.Drawing.Size(231, 24);
            this.renameProfileMenuItem.Text = StringTable.Text3538();
            this.renameProfileMenuItem.Click += new System.EventHandler(this.OnRenameProfileClick);
            // 
            // deleteProfileMenuItem
            // 
            this.deleteProfileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.deleteProfileMenuItem.Name = StringTable.Text3539();
            this.deleteProfileMenuItem.ShortcutKeyDisplayString = StringTable.Text3540();
            this.deleteProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
            this.deleteProfileMenuItem.Size = new System.Drawing.Size(231, 24);
            this.deleteProfileMenuItem.Text = StringTable.Text3541();
            this.deleteProfileMenuItem.Click += new System.EventHandler(this.OnDeleteProfileClick);
            // 
            // fileSeparator2
            // 
            this.fileSeparator2.Name = StringTable.GetString1328();
            this.fileSeparator2.Size = new System.Drawing.Size(228, 6);
            // 
            // exportAllMenuItem
            // 
            this.exportAllMenuItem.Name = StringTable.Text3542();
            this.exportAllMenuItem.ShortcutKeyDisplayString = StringTable.Text3543();
            this.exportAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B;
            this.exportAllMenuItem.Size = new System.Drawing.Size(231, 24);
            this.exportAllMenuItem.Text = StringTable.Text3544();
            this.exportAllMenuItem.Click += new System.EventHandler(this.OnExportAllClick);
            // 
            // importAllMenuItem
            // 
            this.importAllMenuItem.Name = StringTable.Text3545();
            this.importAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E;
            this.importAllMenuItem.Size = new System.Drawing.Size(231, 24);
            this.importAllMenuItem.Text = StringTable.Text3546();
            this.importAllMenuItem.Click += new System.EventHandler(this.OnImportAllClick);
            // 
            // fileSeparator3
            // 
            this.fileSeparator3.Name = StringTable.GetString1380();
            this.fileSeparator3.Size = new System.Drawing.Size(228, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = StringTable.GetString1219();
            this.exitMenuItem.ShortcutKeyDisplayString = StringTable.Text3547();
            this.exitMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
            this.exitMenuItem.Size = new System.Drawing.Size(231, 24);
            this.exitMenuItem.Text = StringTable.GetString1220();
            this.exitMenuItem.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // profileMenuItem
            // 
            this.profileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableMenuItem,
            this.disableMenuItem,
            this.profileSeparator1,
            this.mergeProfileMenuItem,
            this.deleteRulesMenuItem,
            this.profileSeparator2,
            this.importProfileMenuItem,
            this.exportProfileMenuItem});
            this.profileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.profileMenuItem.Name = StringTable.Text3548();
            this.profileMenuItem.Size = new System.Drawing.Size(73, 24);
            this.profileMenuItem.Text = StringTable.X();
            // 
            // enableMenuItem
            // 
            this.enableMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableAllMenuItem,
            this.enableSelectedMenuItem});
            this.enableMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.enableMenuItem.Name = StringTable.Text3549();
            this.enableMenuItem.Size = new System.Drawing.Size(220, 24);
            this.enableMenuItem.Text = StringTable.it();
            // 
            // enableAllMenuItem
            // 
            this.enableAllMenuItem.Name = StringTable.Text3550();
            this.enableAllMenuItem.Size = new System.Drawing.Size(135, 24);
            this.enableAllMenuItem.Text = StringTable.Text3551();
            this.enableAllMenuItem.Click += new System.EventHandler(this.OnEnableAllClick);
            // 
            // enableSelectedMenuItem
            // 
            this.enableSelectedMenuItem.Name = StringTable.Text3552();
            this.enableSelectedMenuItem.Size = new System.Drawing.Size(135, 24);
            this.enableSelectedMenuItem.Text = StringTable.Text3553();
            this.enableSelectedMenuItem.Click += new System.EventHandler(this.OnEnableSelectedClick);
            // 
            // disableMenuItem
            // 
            this.disableMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.disableAllMenuItem,
            this.disableSelectedMenuItem});
            this.disableMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.disableMenuItem.Name = StringTable.Text3554();
            this.disableMenuItem.Size = new System.Drawing.Size(220, 24);
            this.disableMenuItem.Text = StringTable.Text3489();
            // 
            // disableAllMenuItem
            // 
            this.disableAllMenuItem.Name = StringTable.Text3555();
            this.disableAllMenuItem.Size = new System.Drawing.Size(135, 24);
            this.disableAllMenuItem.Text = StringTable.Text3551();
            this.disableAllMenuItem.Click += new System.EventHandler(this.OnDisableAllClick);
            // 
            // disableSelectedMenuItem
            // 
            this.disableSelectedMenuItem.Name = StringTable.Text3556();
            this.disableSelectedMenuItem.Size = new System.Drawing.Size(135, 24);
            this.disableSelectedMenuItem.Text = StringTable.Text3553();
            this.disableSelectedMenuItem.Click += new System.EventHandler(this.OnDisableSelectedClick);
            // 
            // profileSeparator1
            // 
            this.profileSeparator1.Name = StringTable.Text3557();
            this.profileSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // mergeProfileMenuItem
            // 
            this.mergeProfileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.mergeProfileMenuItem.Name = StringTable.Text3558();
            this.mergeProfileMenuItem.ShortcutKeyDisplayString = StringTable.Text3559();
            this.mergeProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M;
            this.mergeProfileMenuItem.Size = new System.Drawing.Size(220, 24);
            this.mergeProfileMenuItem.Text = StringTable.Text3478();
            this.mergeProfileMenuItem.Click += new System.EventHandler(this.OnMergeProfileClick);
            // 
            // deleteRulesMenuItem
            // 
            this.deleteRulesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteAllMenuItem,
            this.deleteSelectedMenuItem});
            this.deleteRulesMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.deleteRulesMenuItem.Name = StringTable.Text3560();
            this.deleteRulesMenuItem.Size = new System.Drawing.Size(220, 24);
            this.deleteRulesMenuItem.Text = StringTable.aGC();
            // 
            // deleteAllMenuItem
            // 
            this.deleteAllMenuItem.Name = StringTable.Text3561();
            this.deleteAllMenuItem.Size = new System.Drawing.Size(135, 24);
            this.deleteAllMenuItem.Text = StringTable.Text3551();
            this.deleteAllMenuItem.Click += new System.EventHandler(this.OnDeleteAllClick);
            // 
            // deleteSelectedMenuItem
            // 
            this.deleteSelectedMenuItem.Name = StringTable.Text3562();
            this.deleteSelectedMenuItem.Size = new System.Drawing.Size(135, 24);
            this.deleteSelectedMenuItem.Text = StringTable.Text3553();
            this.deleteSelectedMenuItem.Click += new System.EventHandler(this.OnDeleteSelectedClick);
            // 
            // profileSeparator2
            // 
            this.profileSeparator2.Name = StringTable.GetString1218();
            this.profileSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // importProfileMenuItem
            // 
            this.importProfileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.importProfileMenuItem.Name = StringTable.Text3563();
            this.importProfileMenuItem.ShortcutKeyDisplayString = StringTable.Text3564();
            this.importProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I;
            this.importProfileMenuItem.Size = new System.Drawing.Size(220, 24);
            this.importProfileMenuItem.Text = StringTable.Text3565();
            this.importProfileMenuItem.Click += new System.EventHandler(this.OnImportProfileClick);
            // 
            // exportProfileMenuItem
            // 
            this.exportProfileMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F);
            this.exportProfileMenuItem.Name = StringTable.Text3566();
            this.exportProfileMenuItem.ShortcutKeyDisplayString = StringTable.Text3567();
            this.exportProfileMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.exportProfileMenuItem.Size = new System.Drawing.Size(220, 24);
            this.exportProfileMenuItem.Text = StringTable.Text3568();
            this.exportProfileMenuItem.Click += new System.EventHandler(this.OnExportProfileClick);
            // 
            // statusMenuItem
            // 
            this.statusMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alwaysActiveMenuItem,
            this.alwaysInactiveMenuItem,
            this.statusSeparator,
            this.activeDuringMenuItem,
            this.inactiveDuringMenuItem});
            this.statusMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.statusMenuItem.Name = StringTable.Text3569();
            this.statusMenuItem.Size = new System.Drawing.Size(65, 24);
            this.statusMenuItem.Text = StringTable.Text3570();
            // 
            // alwaysActiveMenuItem
            // 
            this.alwaysActiveMenuItem.Checked = true;
            this.alwaysActiveMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.alwaysActiveMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.alwaysActiveMenuItem.Name = StringTable.Text3571();
            this.alwaysActiveMenuItem.ShortcutKeyDisplayString = StringTable.Text3572();
            this.alwaysActiveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T;
            this.alwaysActiveMenuItem.Size = new System.Drawing.Size(230, 24);
            this.alwaysActiveMenuItem.Text = StringTable.Text3573();
            this.alwaysActiveMenuItem.Click += new System.EventHandler(this.OnAlwaysActiveClick);
            // 
            // alwaysInactiveMenuItem
            // 
            this.alwaysInactiveMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.alwaysInactiveMenuItem.Name = StringTable.Text3574();
            this.alwaysInactiveMenuItem.ShortcutKeyDisplayString = StringTable.Text3575();
            this.alwaysInactiveMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.alwaysInactiveMenuItem.Size = new System.Drawing.Size(230, 24);
            this.alwaysInactiveMenuItem.Text = StringTable.Text3576();
            this.alwaysInactiveMenuItem.Click += new System.EventHandler(this.OnAlwaysInactiveClick);
            // 
            // statusSeparator
            // 
            this.statusSeparator.Name = StringTable.GetString1370();
            this.statusSeparator.Size = new System.Drawing.Size(227, 6);
            // 
            // activeDuringMenuItem
            // 
            this.activeDuringMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activeWeekdaysMenuItem,
            this.activeWeekendsMenuItem,
            this.activeSeparator,
            this.activeCustomMenuItem});
            this.activeDuringMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.activeDuringMenuItem.Name = StringTable.Text3577();
            this.activeDuringMenuItem.Size = new System.Drawing.Size(230, 24);
            this.activeDuringMenuItem.Text = StringTable.Text3578();
            // 
            // activeWeekdaysMenuItem
            // 
            this.activeWeekdaysMenuItem.Name = StringTable.Text3579();
            this.activeWeekdaysMenuItem.Size = new System.Drawing.Size(146, 24);
            this.activeWeekdaysMenuItem.Text = StringTable.Text3580();
            this.activeWeekdaysMenuItem.Click += new System.EventHandler(this.OnActiveWeekdaysClick);
            // 
            // activeWeekendsMenuItem
            // 
            this.activeWeekendsMenuItem.Name = StringTable.Text3581();
            this.activeWeekendsMenuItem.Size = new System.Drawing.Size(146, 24);
            this.activeWeekendsMenuItem.Text = StringTable.Text3582();
            this.activeWeekendsMenuItem.Click += new System.EventHandler(this.OnActiveWeekendsClick);
            // 
            // activeSeparator
            // 
            this.activeSeparator.Name = StringTable.GetString1303();
            this.activeSeparator.Size = new System.Drawing.Size(143, 6);
            // 
            // activeCustomMenuItem
            // 
            this.activeCustomMenuItem.Name = StringTable.Text3583();
            this.activeCustomMenuItem.Size = new System.Drawing.Size(146, 24);
            this.activeCustomMenuItem.Text = StringTable.Text3584();
            this.activeCustomMenuItem.Click += new System.EventHandler(this.OnActiveCustomClick);
            // 
            // inactiveDuringMenuItem
            // 
            this.inactiveDuringMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inactiveWeekdaysMenuItem,
            this.inactiveWeekendsMenuItem,
            this.inactiveSeparator,
            this.inactiveCustomMenuItem});
            this.inactiveDuringMenuItem.Font = new System.Drawing.Font(StringTable.GetString1226(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.inactiveDuringMenuItem.Name = StringTable.Text3585();
            this.inactiveDuringMenuItem.Size = new System.Drawing.Size(230, 24);
            this.inactiveDuringMenuItem.Text = StringTable.Text3586();
            // 
            // inactiveWeekdaysMenuItem
            // 
            this.inactiveWeekdaysMenuItem.Name = StringTable.Text3587();
            this.inactiveWeekdaysMenuItem.Size = new System.Drawing.Size(152, 24);
            this.inactiveWeekdaysMenuItem.Text = StringTable.Text3580();
            this.inactiveWeekdaysMenuItem.Click += new System.EventHandler(this.OnInactiveWeekdaysClick);
            // 
            // inactiveWeekendsMenuItem
            // 
            this.inactiveWeekendsMenuItem.Name = StringTable.Text3588();
            this.inactiveWeekendsMenuItem.Size = new System.Drawing.Size(152, 24);
            this.inactiveWeekendsMenuItem.Text = StringTable.Text3582();
            this.inactiveWeekendsMenuItem.Click += new System.EventHandler(this.OnInactiveWeekendsClick);
            // 
            // inactiveSeparator
            // 
            this.inactiveSeparator.Name = StringTable.GetString1277();
            this.inactiveSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // inactiveCustomMenuItem
            // 
            this.inactiveCustomMenuItem.Name = StringTable.Text3589();
            this.inactiveCustomMenuItem.Size = new System.Drawing.Size(152, 24);
            this.inactiveCustomMenuItem.Text = StringTable.Text3584();
            this.inactiveCustomMenuItem.Click += new System.EventHandler(this.OnInactiveCustomClick);
            // 
            // rulesGroupBox
            // 
            this.rulesGroupBox.Controls.Add(this.profileStatusLabel);
            this.rulesGroupBox.Controls.Add(this.rulesGrid);
            this.rulesGroupBox.Font = new System.Drawing.Font(StringTable.GetString1226(), 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.rulesGroupBox.Location = new System.Drawing.Point(5, 28);
            this.rulesGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rulesGroupBox.Name = StringTable.Text3590();
            this.rulesGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rulesGroupBox.Size = new System.Drawing.Size(863, 295);
            this.rulesGroupBox.TabIndex = 28;
            this.rulesGroupBox.TabStop = false;
            this.rulesGroupBox.Text = StringTable.Text3591();
            // 
            // profileStatusLabel
            // 
            this.profileStatusLabel.AutoSize = true;
            this.profileStatusLabel.Font = new System.Drawing.Font(StringTable.GetString1226(), 9.75F, System.Drawing.FontStyle.Bold);
            this.profileStatusLabel.Location = new System.Drawing.Point(365, 0);
            this.profileStatusLabel.Name = StringTable.Text3592();
            this.profileStatusLabel.Size = new System.Drawing.Size(143, 20);
            this.profileStatusLabel.TabIndex = 32;
            this.profileStatusLabel.Text = StringTable.agL();
            // 
            // rulesGrid
            // 
            this.rulesGrid.AllowUserToAddRows = false;
            this.rulesGrid.AllowUserToDeleteRows = false;
            this.rulesGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.rulesGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.rulesGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rulesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.rulesGrid.Location = new System.Drawing.Point(7, 20);
            this.rulesGrid.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rulesGrid.Name = StringTable.Text3593();
            this.rulesGrid.ReadOnly = true;
            this.rulesGrid.RowTemplate.Height = 24;
            this.rulesGrid.Size = new System.Drawing.Size(849, 268);
            this.rulesGrid.TabIndex = 22;
            this.rulesGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellClick);
            this.rulesGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellDoubleClick);
            this.rulesGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseClick);
            this.rulesGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnGridCellMouseDown);
            this.rulesGrid.SelectionChanged += new System.EventHandler(this.OnGridSelectionChanged);
            this.rulesGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyUp);
            this.rulesGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 390);
            this.Controls.Add(this.saveGroupBox);
            this.Controls.Add(this.ruleActionsGroupBox);
            this.Controls.Add(this.rulesGroupBox);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Text3594();
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringTable.Text3595();
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.OnHelpButtonClicked);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyUp);
            this.ruleActionsGroupBox.ResumeLayout(false);
            this.saveGroupBox.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.rulesGroupBox.ResumeLayout(false);
            this.rulesGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rulesGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
