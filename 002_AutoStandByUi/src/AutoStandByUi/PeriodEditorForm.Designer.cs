using Localization;

namespace AutoStandByUi
{
    public partial class PeriodEditorForm
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.groupBoxWeekdays = new System.Windows.Forms.GroupBox();
            this.checkBoxFriday = new System.Windows.Forms.CheckBox();
            this.checkBoxThursday = new System.Windows.Forms.CheckBox();
            this.checkBoxWednesday = new System.Windows.Forms.CheckBox();
            this.checkBoxTuesday = new System.Windows.Forms.CheckBox();
            this.checkBoxMonday = new System.Windows.Forms.CheckBox();
            this.checkBoxSunday = new System.Windows.Forms.CheckBox();
            this.checkBoxSaturday = new System.Windows.Forms.CheckBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.groupBoxTime = new System.Windows.Forms.GroupBox();
            this.checkBoxAllDay = new System.Windows.Forms.CheckBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.dataGridViewProfiles = new System.Windows.Forms.DataGridView();
            this.groupBoxProfiles = new System.Windows.Forms.GroupBox();
            this.groupBoxAction = new System.Windows.Forms.GroupBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.groupBoxWeekdays.SuspendLayout();
            this.groupBoxTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProfiles)).BeginInit();
            this.groupBoxProfiles.SuspendLayout();
            this.groupBoxAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxWeekdays
            // 
            this.groupBoxWeekdays.Controls.Add(this.checkBoxFriday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxThursday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxWednesday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxTuesday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxMonday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxSunday);
            this.groupBoxWeekdays.Controls.Add(this.checkBoxSaturday);
            this.groupBoxWeekdays.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBoxWeekdays.Location = new System.Drawing.Point(5, 2);
            this.groupBoxWeekdays.Margin = new System.Windows.Forms.Padding(4);
            this.groupBoxWeekdays.Name = StringTable.ResolveString1513();
            this.groupBoxWeekdays.Padding = new System.Windows.Forms.Padding(4);
            this.groupBoxWeekdays.Size = new System.Drawing.Size(403, 53);
            this.groupBoxWeekdays.TabIndex = 1;
            this.groupBoxWeekdays.TabStop = false;
            this.groupBoxWeekdays.Text = StringTable.ResolveString1514();
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxFriday.Location = new System.Drawing.Point(241, 20);
            this.checkBoxFriday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxFriday.Name = StringTable.ResolveString1515();
            this.checkBoxFriday.Size = new System.Drawing.Size(46, 21);
            this.checkBoxFriday.TabIndex = 3;
            this.checkBoxFriday.Text = StringTable.ResolveString1515();
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            this.checkBoxFriday.CheckedChanged += new System.EventHandler(this.checkBoxFriday_CheckedChanged);
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxThursday.Location = new System.Drawing.Point(184, 20);
            this.checkBoxThursday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxThursday.Name = StringTable.ResolveString1516();
            this.checkBoxThursday.Size = new System.Drawing.Size(55, 21);
            this.checkBoxThursday.TabIndex = 4;
            this.checkBoxThursday.Text = StringTable.ResolveString1516();
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            this.checkBoxThursday.CheckedChanged += new System.EventHandler(this.checkBoxThursday_CheckedChanged);
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxWednesday.Location = new System.Drawing.Point(123, 20);
            this.checkBoxWednesday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxWednesday.Name = StringTable.ResolveString1517();
            this.checkBoxWednesday.Size = new System.Drawing.Size(59, 21);
            this.checkBoxWednesday.TabIndex = 2;
            this.checkBoxWednesday.Text = StringTable.ResolveString1517();
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            this.checkBoxWednesday.CheckedChanged += new System.EventHandler(this.checkBoxWednesday_CheckedChanged);
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxTuesday.Location = new System.Drawing.Point(67, 20);
            this.checkBoxTuesday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxTuesday.Name = StringTable.ResolveString1518();
            this.checkBoxTuesday.Size = new System.Drawing.Size(55, 21);
            this.checkBoxTuesday.TabIndex = 1;
            this.checkBoxTuesday.Text = StringTable.ResolveString1518();
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            this.checkBoxTuesday.CheckedChanged += new System.EventHandler(this.checkBoxTuesday_CheckedChanged);
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxMonday.Location = new System.Drawing.Point(11, 20);
            this.checkBoxMonday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxMonday.Name = StringTable.ResolveString1519();
            this.checkBoxMonday.Size = new System.Drawing.Size(57, 21);
            this.checkBoxMonday.TabIndex = 0;
            this.checkBoxMonday.Text = StringTable.ResolveString1519();
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            this.checkBoxMonday.CheckedChanged += new System.EventHandler(this.checkBoxMonday_CheckedChanged);
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxSunday.Location = new System.Drawing.Point(344, 20);
            this.checkBoxSunday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSunday.Name = StringTable.ResolveString1520();
            this.checkBoxSunday.Size = new System.Drawing.Size(55, 21);
            this.checkBoxSunday.TabIndex = 6;
            this.checkBoxSunday.Text = StringTable.ResolveString1520();
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            this.checkBoxSunday.CheckedChanged += new System.EventHandler(this.checkBoxSunday_CheckedChanged);
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxSaturday.Location = new System.Drawing.Point(291, 20);
            this.checkBoxSaturday.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxSaturday.Name = StringTable.ResolveString1521();
            this.checkBoxSaturday.Size = new System.Drawing.Size(51, 21);
            this.checkBoxSaturday.TabIndex = 5;
            this.checkBoxSaturday.Text = StringTable.ResolveString1521();
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            this.checkBoxSaturday.CheckedChanged += new System.EventHandler(this.checkBoxSaturday_CheckedChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.buttonSave.Location = new System.Drawing.Point(243, 18);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSave.Name = StringTable.ResolveString1522();
            this.buttonSave.Size = new System.Drawing.Size(75, 32);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = StringTable.ResolveString1522();
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.buttonClose.Location = new System.Drawing.Point(321, 18);
            this.buttonClose.Margin = new System.Windows.Forms.Padding(4);
            this.buttonClose.Name = StringTable.GetString1220();
            this.buttonClose.Size = new System.Drawing.Size(75, 32);
            this.buttonClose.TabIndex = 2;
            this.buttonClose.Text = StringTable.GetString1220();
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // groupBoxTime
            // 
            this.groupBoxTime.Controls.Add(this.checkBoxAllDay);
            this.groupBoxTime.Controls.Add(this.labelTo);
            this.groupBoxTime.Controls.Add(this.dateTimePickerFrom);
            this.groupBoxTime.Controls.Add(this.dateTimePickerTo);
            this.groupBoxTime.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBoxTime.Location = new System.Drawing.Point(5, 57);
            this.groupBoxTime.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxTime.Name = StringTable.ResolveString1523();
            this.groupBoxTime.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxTime.Size = new System.Drawing.Size(403, 50);
            this.groupBoxTime.TabIndex = 3;
            this.groupBoxTime.TabStop = false;
            this.groupBoxTime.Text = StringTable.ResolveString1524();
            // 
            // checkBoxAllDay
            // 
            this.checkBoxAllDay.AutoSize = true;
            this.checkBoxAllDay.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.checkBoxAllDay.Location = new System.Drawing.Point(291, 18);
            this.checkBoxAllDay.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkBoxAllDay.Name = StringTable.ResolveString1525();
            this.checkBoxAllDay.Size = new System.Drawing.Size(96, 21);
            this.checkBoxAllDay.TabIndex = 7;
            this.checkBoxAllDay.Text = StringTable.ResolveString1526();
            this.checkBoxAllDay.UseVisualStyleBackColor = true;
            this.checkBoxAllDay.CheckedChanged += new System.EventHandler(this.checkBoxAllDay_CheckedChanged);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(128, 18);
            this.labelTo.Name = StringTable.ResolveString1527();
            this.labelTo.Size = new System.Drawing.Size(22, 17);
            this.labelTo.TabIndex = 8;
            this.labelTo.Text = StringTable.ResolveString1528();
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerFrom.Location = new System.Drawing.Point(9, 18);
            this.dateTimePickerFrom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateTimePickerFrom.Name = StringTable.ResolveString1529();
            this.dateTimePickerFrom.ShowUpDown = true;
            this.dateTimePickerFrom.Size = new System.Drawing.Size(111, 22);
            this.dateTimePickerFrom.TabIndex = 7;
            this.dateTimePickerFrom.Value = new System.DateTime(2013, 10, 24, 12, 26, 0, 0);
            this.dateTimePickerFrom.ValueChanged += new System.EventHandler(this.dateTimePickerFrom_ValueChanged);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTo.Location = new System.Drawing.Point(159, 18);
            this.dateTimePickerTo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dateTimePickerTo.Name = StringTable.ResolveString1530();
            this.dateTimePickerTo.ShowUpDown = true;
            this.dateTimePickerTo.Size = new System.Drawing.Size(111, 22);
            this.dateTimePickerTo.TabIndex = 6;
            this.dateTimePickerTo.Value = new System.DateTime(2013, 10, 24, 12, 26, 0, 0);
            this.dateTimePickerTo.ValueChanged += new System.EventHandler(this.dateTimePickerTo_ValueChanged);
            // 
            // dataGridViewProfiles
            // 
            this.dataGridViewProfiles.AllowUserToAddRows = false;
            this.dataGridViewProfiles.AllowUserToDeleteRows = false;
            this.dataGridViewProfiles.AllowUserToOrderColumns = true;
            this.dataGridViewProfiles.AllowUserToResizeColumns = false;
            this.dataGridViewProfiles.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewProfiles.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewProfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProfiles.Location = new System.Drawing.Point(7, 18);
            this.dataGridViewProfiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewProfiles.Name = StringTable.ResolveString1531();
            this.dataGridViewProfiles.ReadOnly = true;
            this.dataGridViewProfiles.RowTemplate.Height = 24;
            this.dataGridViewProfiles.Size = new System.Drawing.Size(388, 161);
            this.dataGridViewProfiles.TabIndex = 4;
            this.dataGridViewProfiles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProfiles_CellContentClick);
            this.dataGridViewProfiles.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProfiles_CellMouseClick);
            // 
            // groupBoxProfiles
            // 
            this.groupBoxProfiles.Controls.Add(this.dataGridViewProfiles);
            this.groupBoxProfiles.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBoxProfiles.Location = new System.Drawing.Point(5, 108);
            this.groupBoxProfiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxProfiles.Name = StringTable.ResolveString1532();
            this.groupBoxProfiles.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxProfiles.Size = new System.Drawing.Size(403, 190);
            this.groupBoxProfiles.TabIndex = 5;
            this.groupBoxProfiles.TabStop = false;
            this.groupBoxProfiles.Text = StringTable.ResolveString1533();
            // 
            // groupBoxAction
            // 
            this.groupBoxAction.Controls.Add(this.buttonUpdate);
            this.groupBoxAction.Controls.Add(this.buttonAdd);
            this.groupBoxAction.Controls.Add(this.buttonDelete);
            this.groupBoxAction.Controls.Add(this.buttonSave);
            this.groupBoxAction.Controls.Add(this.buttonClose);
            this.groupBoxAction.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.groupBoxAction.Location = new System.Drawing.Point(5, 302);
            this.groupBoxAction.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxAction.Name = StringTable.ResolveString1534();
            this.groupBoxAction.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxAction.Size = new System.Drawing.Size(403, 59);
            this.groupBoxAction.TabIndex = 6;
            this.groupBoxAction.TabStop = false;
            this.groupBoxAction.Text = StringTable.ResolveString1535();
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.buttonUpdate.Location = new System.Drawing.Point(87, 18);
            this.buttonUpdate.Margin = new System.Windows.Forms.Padding(4);
            this.buttonUpdate.Name = StringTable.ResolveString1536();
            this.buttonUpdate.Size = new System.Drawing.Size(75, 32);
            this.buttonUpdate.TabIndex = 5;
            this.buttonUpdate.Text = StringTable.ResolveString1536();
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.buttonAdd.Location = new System.Drawing.Point(8, 18);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAdd.Name = StringTable.ResolveString1537();
            this.buttonAdd.Size = new System.Drawing.Size(75, 32);
            this.buttonAdd.TabIndex = 4;
            this.buttonAdd.Text = StringTable.ResolveString1537();
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Font = new System.Drawing.Font(StringTable.GetString1226(), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.buttonDelete.Location = new System.Drawing.Point(165, 18);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDelete.Name = StringTable.ResolveString1538();
            this.buttonDelete.Size = new System.Drawing.Size(75, 32);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = StringTable.ResolveString1538();
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // PeriodEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 367);
            this.Controls.Add(this.groupBoxAction);
            this.Controls.Add(this.groupBoxProfiles);
            this.Controls.Add(this.groupBoxTime);
            this.Controls.Add(this.groupBoxWeekdays);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.ResolveString1539();
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringTable.ResolveString1449();
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.PeriodEditorForm_HelpButtonClicked);
            this.Load += new System.EventHandler(this.PeriodEditorForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PeriodEditorForm_KeyUp);
            this.groupBoxWeekdays.ResumeLayout(false);
            this.groupBoxWeekdays.PerformLayout();
            this.groupBoxTime.ResumeLayout(false);
            this.groupBoxTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProfiles)).EndInit();
            this.groupBoxProfiles.ResumeLayout(false);
            this.groupBoxAction.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxSunday;
        private System.Windows.Forms.CheckBox checkBoxSaturday;
        private System.Windows.Forms.CheckBox checkBoxThursday;
        private System.Windows.Forms.CheckBox checkBoxFriday;
        private System.Windows.Forms.CheckBox checkBoxWednesday;
        private System.Windows.Forms.CheckBox checkBoxTuesday;
        private System.Windows.Forms.CheckBox checkBoxMonday;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBoxWeekdays;
        private System.Windows.Forms.GroupBox groupBoxTime;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.DataGridView dataGridViewProfiles;
        private System.Windows.Forms.GroupBox groupBoxProfiles;
        private System.Windows.Forms.GroupBox groupBoxAction;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.CheckBox checkBoxAllDay;
    }
}
