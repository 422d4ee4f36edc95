namespace IMotionPlus
{
    partial class SuperGridParameterForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.columnName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnRange = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnUnit = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnDefVal = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            this.superGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Location = new System.Drawing.Point(0, 0);
            this.superGridControl1.Name = "superGridControl1";
            // 
            // 
            // 
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnName);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnRange);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnValue);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnUnit);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnDefVal);
            this.superGridControl1.PrimaryGrid.UseAlternateRowStyle = true;
            this.superGridControl1.Size = new System.Drawing.Size(573, 300);
            this.superGridControl1.TabIndex = 13;
            this.superGridControl1.Text = "superGridControl1";
            // 
            // columnName
            // 
            this.columnName.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnName.DataPropertyName = "Name";
            this.columnName.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnName.HeaderText = "名称";
            this.columnName.MinimumWidth = 150;
            this.columnName.Name = "";
            this.columnName.Width = 150;
            // 
            // columnRange
            // 
            this.columnRange.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnRange.DataPropertyName = "Range";
            this.columnRange.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnRange.HeaderText = "范围";
            this.columnRange.MinimumWidth = 120;
            this.columnRange.Name = "";
            this.columnRange.Width = 120;
            // 
            // columnValue
            // 
            this.columnValue.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnValue.DataPropertyName = "EEPValue";
            this.columnValue.HeaderText = "当前值";
            this.columnValue.MinimumWidth = 80;
            this.columnValue.Name = "";
            this.columnValue.Width = 80;
            // 
            // columnUnit
            // 
            this.columnUnit.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnUnit.DataPropertyName = "Unit";
            this.columnUnit.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnUnit.HeaderText = "单位";
            this.columnUnit.MinimumWidth = 80;
            this.columnUnit.Name = "";
            this.columnUnit.Width = 80;
            // 
            // columnDefVal
            // 
            this.columnDefVal.ColumnSortMode = DevComponents.DotNetBar.SuperGrid.ColumnSortMode.None;
            this.columnDefVal.DataPropertyName = "DFEValue";
            this.columnDefVal.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridLabelXEditControl);
            this.columnDefVal.HeaderText = "默认值";
            this.columnDefVal.MinimumWidth = 80;
            this.columnDefVal.Name = "";
            this.columnDefVal.Width = 80;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // SuperGridParameterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 300);
            this.Controls.Add(this.superGridControl1);
            this.DoubleBuffered = true;
            this.Name = "SuperGridParameterForm";
            this.ShowIcon = false;
            this.Text = "SuperGridParameterForm";
            this.Load += new System.EventHandler(this.SuperGridParameterForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnRange;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnValue;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnUnit;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnDefVal;
        private System.Windows.Forms.Timer timer1;
    }
}
