namespace ralnelin
{
    partial class dlgSetting
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFilePath = new System.Windows.Forms.Label();
            this.txtFilePath = new System.Windows.Forms.TextBox();
            this.btnFilePath = new System.Windows.Forms.Button();
            this.lblExportType = new System.Windows.Forms.Label();
            this.cmbExportType = new System.Windows.Forms.ComboBox();
            this.lblMaxFileLength = new System.Windows.Forms.Label();
            this.nudMaxFileLength = new System.Windows.Forms.NumericUpDown();
            this.chkIsExportMCInfo = new System.Windows.Forms.CheckBox();
            this.chkIsExportDataTable = new System.Windows.Forms.CheckBox();
            this.chkIsLegendTable = new System.Windows.Forms.CheckBox();
            this.lblShowStyleDataTable = new System.Windows.Forms.Label();
            this.cmbShowStyleDataTable = new System.Windows.Forms.ComboBox();
            this.lblDeviderLinesCount = new System.Windows.Forms.Label();
            this.nudDeviderLinesCount = new System.Windows.Forms.NumericUpDown();
            this.chkIsUsePunktirLine = new System.Windows.Forms.CheckBox();
            this.lblDeviderLength = new System.Windows.Forms.Label();
            this.nudDeviderLength = new System.Windows.Forms.NumericUpDown();
            this.chkAutoSizeConfigParameterColumn = new System.Windows.Forms.CheckBox();
            this.nudCongifParameterColumnWidth = new System.Windows.Forms.NumericUpDown();
            this.chkAutoSizeConfigColumn = new System.Windows.Forms.CheckBox();
            this.nudCongifColumnWidth = new System.Windows.Forms.NumericUpDown();
            this.chkAutoSizeDataColumn = new System.Windows.Forms.CheckBox();
            this.nudDataColumnWidth = new System.Windows.Forms.NumericUpDown();
            this.chkShowAdditionCharacters = new System.Windows.Forms.CheckBox();
            this.lblNAPoint = new System.Windows.Forms.Label();
            this.nudNAPoint = new System.Windows.Forms.NumericUpDown();
            this.chkIntervalDateTime = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxFileLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviderLinesCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviderLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCongifParameterColumnWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCongifColumnWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataColumnWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNAPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFilePath
            // 
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.Location = new System.Drawing.Point(12, 15);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.TabIndex = 0;
            this.lblFilePath.Text = "Файл выгрузки:";
            // 
            // txtFilePath
            // 
            this.txtFilePath.Location = new System.Drawing.Point(12, 33);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Size = new System.Drawing.Size(380, 20);
            this.txtFilePath.TabIndex = 1;
            // 
            // btnFilePath
            // 
            this.btnFilePath.Location = new System.Drawing.Point(398, 31);
            this.btnFilePath.Name = "btnFilePath";
            this.btnFilePath.Size = new System.Drawing.Size(30, 23);
            this.btnFilePath.TabIndex = 2;
            this.btnFilePath.Text = "...";
            this.btnFilePath.UseVisualStyleBackColor = true;
            this.btnFilePath.Click += new System.EventHandler(this.btnFilePath_Click);
            // 
            // lblExportType
            // 
            this.lblExportType.AutoSize = true;
            this.lblExportType.Location = new System.Drawing.Point(12, 66);
            this.lblExportType.Name = "lblExportType";
            this.lblExportType.TabIndex = 3;
            this.lblExportType.Text = "Способ выгрузки:";
            // 
            // cmbExportType
            // 
            this.cmbExportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportType.FormattingEnabled = true;
            this.cmbExportType.Items.AddRange(new object[] {
            "Стандартный",
            "Каждая выгрузка на новый лист",
            "По ключу прибора",
            "По типу секции"});
            this.cmbExportType.Location = new System.Drawing.Point(230, 63);
            this.cmbExportType.Name = "cmbExportType";
            this.cmbExportType.Size = new System.Drawing.Size(198, 21);
            this.cmbExportType.TabIndex = 4;
            // 
            // lblMaxFileLength
            // 
            this.lblMaxFileLength.AutoSize = true;
            this.lblMaxFileLength.Location = new System.Drawing.Point(12, 94);
            this.lblMaxFileLength.Name = "lblMaxFileLength";
            this.lblMaxFileLength.TabIndex = 5;
            this.lblMaxFileLength.Text = "Макс. размер файла [млн байт]:";
            // 
            // nudMaxFileLength
            // 
            this.nudMaxFileLength.Location = new System.Drawing.Point(230, 92);
            this.nudMaxFileLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudMaxFileLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxFileLength.Name = "nudMaxFileLength";
            this.nudMaxFileLength.Size = new System.Drawing.Size(80, 20);
            this.nudMaxFileLength.TabIndex = 6;
            // 
            // chkIsExportMCInfo
            // 
            this.chkIsExportMCInfo.AutoSize = true;
            this.chkIsExportMCInfo.Location = new System.Drawing.Point(12, 122);
            this.chkIsExportMCInfo.Name = "chkIsExportMCInfo";
            this.chkIsExportMCInfo.TabIndex = 7;
            this.chkIsExportMCInfo.Text = "Таблица измерительных каналов";
            this.chkIsExportMCInfo.UseVisualStyleBackColor = true;
            // 
            // chkIsExportDataTable
            // 
            this.chkIsExportDataTable.AutoSize = true;
            this.chkIsExportDataTable.Location = new System.Drawing.Point(12, 145);
            this.chkIsExportDataTable.Name = "chkIsExportDataTable";
            this.chkIsExportDataTable.TabIndex = 8;
            this.chkIsExportDataTable.Text = "Таблица данных";
            this.chkIsExportDataTable.UseVisualStyleBackColor = true;
            // 
            // chkIsLegendTable
            // 
            this.chkIsLegendTable.AutoSize = true;
            this.chkIsLegendTable.Location = new System.Drawing.Point(12, 168);
            this.chkIsLegendTable.Name = "chkIsLegendTable";
            this.chkIsLegendTable.TabIndex = 9;
            this.chkIsLegendTable.Text = "Таблица условных обозначений";
            this.chkIsLegendTable.UseVisualStyleBackColor = true;
            // 
            // lblShowStyleDataTable
            // 
            this.lblShowStyleDataTable.AutoSize = true;
            this.lblShowStyleDataTable.Location = new System.Drawing.Point(12, 198);
            this.lblShowStyleDataTable.Name = "lblShowStyleDataTable";
            this.lblShowStyleDataTable.TabIndex = 10;
            this.lblShowStyleDataTable.Text = "Дата/время в таблице данных:";
            // 
            // cmbShowStyleDataTable
            // 
            this.cmbShowStyleDataTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShowStyleDataTable.FormattingEnabled = true;
            this.cmbShowStyleDataTable.Items.AddRange(new object[] {
            "В строках",
            "В столбцах"});
            this.cmbShowStyleDataTable.Location = new System.Drawing.Point(230, 195);
            this.cmbShowStyleDataTable.Name = "cmbShowStyleDataTable";
            this.cmbShowStyleDataTable.Size = new System.Drawing.Size(198, 21);
            this.cmbShowStyleDataTable.TabIndex = 11;
            // 
            // lblDeviderLinesCount
            // 
            this.lblDeviderLinesCount.AutoSize = true;
            this.lblDeviderLinesCount.Location = new System.Drawing.Point(12, 226);
            this.lblDeviderLinesCount.Name = "lblDeviderLinesCount";
            this.lblDeviderLinesCount.TabIndex = 12;
            this.lblDeviderLinesCount.Text = "Строк между выгрузками:";
            // 
            // nudDeviderLinesCount
            // 
            this.nudDeviderLinesCount.Location = new System.Drawing.Point(230, 224);
            this.nudDeviderLinesCount.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nudDeviderLinesCount.Name = "nudDeviderLinesCount";
            this.nudDeviderLinesCount.Size = new System.Drawing.Size(80, 20);
            this.nudDeviderLinesCount.TabIndex = 13;
            // 
            // chkIsUsePunktirLine
            // 
            this.chkIsUsePunktirLine.AutoSize = true;
            this.chkIsUsePunktirLine.Location = new System.Drawing.Point(12, 252);
            this.chkIsUsePunktirLine.Name = "chkIsUsePunktirLine";
            this.chkIsUsePunktirLine.TabIndex = 14;
            this.chkIsUsePunktirLine.Text = "Пунктирная линия между выгрузками";
            this.chkIsUsePunktirLine.UseVisualStyleBackColor = true;
            // 
            // lblDeviderLength
            // 
            this.lblDeviderLength.AutoSize = true;
            this.lblDeviderLength.Location = new System.Drawing.Point(12, 280);
            this.lblDeviderLength.Name = "lblDeviderLength";
            this.lblDeviderLength.TabIndex = 15;
            this.lblDeviderLength.Text = "Длина пунктирной линии:";
            // 
            // nudDeviderLength
            // 
            this.nudDeviderLength.Location = new System.Drawing.Point(230, 278);
            this.nudDeviderLength.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudDeviderLength.Name = "nudDeviderLength";
            this.nudDeviderLength.Size = new System.Drawing.Size(80, 20);
            this.nudDeviderLength.TabIndex = 16;
            // 
            // chkAutoSizeConfigParameterColumn
            // 
            this.chkAutoSizeConfigParameterColumn.AutoSize = true;
            this.chkAutoSizeConfigParameterColumn.Location = new System.Drawing.Point(12, 306);
            this.chkAutoSizeConfigParameterColumn.Name = "chkAutoSizeConfigParameterColumn";
            this.chkAutoSizeConfigParameterColumn.TabIndex = 17;
            this.chkAutoSizeConfigParameterColumn.Text = "Автоширина столбца параметров";
            this.chkAutoSizeConfigParameterColumn.UseVisualStyleBackColor = true;
            // 
            // nudCongifParameterColumnWidth
            // 
            this.nudCongifParameterColumnWidth.Location = new System.Drawing.Point(348, 304);
            this.nudCongifParameterColumnWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudCongifParameterColumnWidth.Name = "nudCongifParameterColumnWidth";
            this.nudCongifParameterColumnWidth.Size = new System.Drawing.Size(80, 20);
            this.nudCongifParameterColumnWidth.TabIndex = 18;
            // 
            // chkAutoSizeConfigColumn
            // 
            this.chkAutoSizeConfigColumn.AutoSize = true;
            this.chkAutoSizeConfigColumn.Location = new System.Drawing.Point(12, 332);
            this.chkAutoSizeConfigColumn.Name = "chkAutoSizeConfigColumn";
            this.chkAutoSizeConfigColumn.TabIndex = 19;
            this.chkAutoSizeConfigColumn.Text = "Автоширина столбцов конфигурации";
            this.chkAutoSizeConfigColumn.UseVisualStyleBackColor = true;
            // 
            // nudCongifColumnWidth
            // 
            this.nudCongifColumnWidth.Location = new System.Drawing.Point(348, 330);
            this.nudCongifColumnWidth.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.nudCongifColumnWidth.Name = "nudCongifColumnWidth";
            this.nudCongifColumnWidth.Size = new System.Drawing.Size(80, 20);
            this.nudCongifColumnWidth.TabIndex = 20;
            // 
            // chkAutoSizeDataColumn
            // 
            this.chkAutoSizeDataColumn.AutoSize = true;
            this.chkAutoSizeDataColumn.Location = new System.Drawing.Point(12, 358);
            this.chkAutoSizeDataColumn.Name = "chkAutoSizeDataColumn";
            this.chkAutoSizeDataColumn.TabIndex = 21;
            this.chkAutoSizeDataColumn.Text = "Автоширина столбцов данных [мм]";
            this.chkAutoSizeDataColumn.UseVisualStyleBackColor = true;
            // 
            // nudDataColumnWidth
            // 
            this.nudDataColumnWidth.Location = new System.Drawing.Point(348, 356);
            this.nudDataColumnWidth.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.nudDataColumnWidth.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudDataColumnWidth.Name = "nudDataColumnWidth";
            this.nudDataColumnWidth.Size = new System.Drawing.Size(80, 20);
            this.nudDataColumnWidth.TabIndex = 22;
            // 
            // chkShowAdditionCharacters
            // 
            this.chkShowAdditionCharacters.AutoSize = true;
            this.chkShowAdditionCharacters.Location = new System.Drawing.Point(12, 384);
            this.chkShowAdditionCharacters.Name = "chkShowAdditionCharacters";
            this.chkShowAdditionCharacters.TabIndex = 23;
            this.chkShowAdditionCharacters.Text = "Знаки статусов (+/–)";
            this.chkShowAdditionCharacters.UseVisualStyleBackColor = true;
            // 
            // lblNAPoint
            // 
            this.lblNAPoint.AutoSize = true;
            this.lblNAPoint.Location = new System.Drawing.Point(12, 412);
            this.lblNAPoint.Name = "lblNAPoint";
            this.lblNAPoint.TabIndex = 24;
            this.lblNAPoint.Text = "Знаков после запятой:";
            // 
            // nudNAPoint
            // 
            this.nudNAPoint.Location = new System.Drawing.Point(230, 410);
            this.nudNAPoint.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudNAPoint.Name = "nudNAPoint";
            this.nudNAPoint.Size = new System.Drawing.Size(80, 20);
            this.nudNAPoint.TabIndex = 25;
            // 
            // chkIntervalDateTime
            // 
            this.chkIntervalDateTime.AutoSize = true;
            this.chkIntervalDateTime.Location = new System.Drawing.Point(12, 438);
            this.chkIntervalDateTime.Name = "chkIntervalDateTime";
            this.chkIntervalDateTime.TabIndex = 26;
            this.chkIntervalDateTime.Text = "Интервал дат (начало - конец периода)";
            this.chkIntervalDateTime.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(272, 472);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 27;
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(353, 472);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.Filter = "Таблица XML (*.xml)|*.xml|Все файлы (*.*)|*.*";
            this.saveFileDialog.OverwritePrompt = false;
            // 
            // dlgSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 507);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkIntervalDateTime);
            this.Controls.Add(this.nudNAPoint);
            this.Controls.Add(this.lblNAPoint);
            this.Controls.Add(this.chkShowAdditionCharacters);
            this.Controls.Add(this.nudDataColumnWidth);
            this.Controls.Add(this.chkAutoSizeDataColumn);
            this.Controls.Add(this.nudCongifColumnWidth);
            this.Controls.Add(this.chkAutoSizeConfigColumn);
            this.Controls.Add(this.nudCongifParameterColumnWidth);
            this.Controls.Add(this.chkAutoSizeConfigParameterColumn);
            this.Controls.Add(this.nudDeviderLength);
            this.Controls.Add(this.lblDeviderLength);
            this.Controls.Add(this.chkIsUsePunktirLine);
            this.Controls.Add(this.nudDeviderLinesCount);
            this.Controls.Add(this.lblDeviderLinesCount);
            this.Controls.Add(this.cmbShowStyleDataTable);
            this.Controls.Add(this.lblShowStyleDataTable);
            this.Controls.Add(this.chkIsLegendTable);
            this.Controls.Add(this.chkIsExportDataTable);
            this.Controls.Add(this.chkIsExportMCInfo);
            this.Controls.Add(this.nudMaxFileLength);
            this.Controls.Add(this.lblMaxFileLength);
            this.Controls.Add(this.cmbExportType);
            this.Controls.Add(this.lblExportType);
            this.Controls.Add(this.btnFilePath);
            this.Controls.Add(this.txtFilePath);
            this.Controls.Add(this.lblFilePath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройки выгрузки в Excel";
            this.Load += new System.EventHandler(this.dlgSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxFileLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviderLinesCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDeviderLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCongifParameterColumnWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudCongifColumnWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataColumnWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNAPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblFilePath;
        private System.Windows.Forms.TextBox txtFilePath;
        private System.Windows.Forms.Button btnFilePath;
        private System.Windows.Forms.Label lblExportType;
        private System.Windows.Forms.ComboBox cmbExportType;
        private System.Windows.Forms.Label lblMaxFileLength;
        private System.Windows.Forms.NumericUpDown nudMaxFileLength;
        private System.Windows.Forms.CheckBox chkIsExportMCInfo;
        private System.Windows.Forms.CheckBox chkIsExportDataTable;
        private System.Windows.Forms.CheckBox chkIsLegendTable;
        private System.Windows.Forms.Label lblShowStyleDataTable;
        private System.Windows.Forms.ComboBox cmbShowStyleDataTable;
        private System.Windows.Forms.Label lblDeviderLinesCount;
        private System.Windows.Forms.NumericUpDown nudDeviderLinesCount;
        private System.Windows.Forms.CheckBox chkIsUsePunktirLine;
        private System.Windows.Forms.Label lblDeviderLength;
        private System.Windows.Forms.NumericUpDown nudDeviderLength;
        private System.Windows.Forms.CheckBox chkAutoSizeConfigParameterColumn;
        private System.Windows.Forms.NumericUpDown nudCongifParameterColumnWidth;
        private System.Windows.Forms.CheckBox chkAutoSizeConfigColumn;
        private System.Windows.Forms.NumericUpDown nudCongifColumnWidth;
        private System.Windows.Forms.CheckBox chkAutoSizeDataColumn;
        private System.Windows.Forms.NumericUpDown nudDataColumnWidth;
        private System.Windows.Forms.CheckBox chkShowAdditionCharacters;
        private System.Windows.Forms.Label lblNAPoint;
        private System.Windows.Forms.NumericUpDown nudNAPoint;
        private System.Windows.Forms.CheckBox chkIntervalDateTime;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
