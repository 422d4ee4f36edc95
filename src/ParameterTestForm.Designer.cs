namespace IMotionPlus
{
    partial class ParameterTestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterTestForm));
            DevComponents.DotNetBar.SuperGrid.Style.Padding padding4 = new DevComponents.DotNetBar.SuperGrid.Style.Padding();
            this.superGridControl1 = new DevComponents.DotNetBar.SuperGrid.SuperGridControl();
            this.columnName = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnAddress = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnType = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnValue = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnReceive = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.columnSend = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.SuspendLayout();
            // 
            // superGridControl1
            // 
            resources.ApplyResources(this.superGridControl1, "superGridControl1");
            // 
            // superGridControl1.PrimaryGrid
            // 
            this.superGridControl1.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.superGridControl1.Name = "superGridControl1";
            this.superGridControl1.PrimaryGrid.AllowRowDelete = true;
            this.superGridControl1.PrimaryGrid.AllowRowHeaderResize = true;
            this.superGridControl1.PrimaryGrid.AllowRowInsert = true;
            this.superGridControl1.PrimaryGrid.AllowRowResize = true;
            this.superGridControl1.PrimaryGrid.AutoGenerateColumns = false;
            this.superGridControl1.PrimaryGrid.Caption.Text = resources.GetString("resource.Text");
            this.superGridControl1.PrimaryGrid.ColumnHeader.RowHeight = 35;
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnName);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnAddress);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnType);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnValue);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnReceive);
            this.superGridControl1.PrimaryGrid.Columns.Add(this.columnSend);
            this.superGridControl1.PrimaryGrid.DefaultRowHeight = 30;
            padding4.Left = 3;
            padding4.Right = 3;
            this.superGridControl1.PrimaryGrid.DefaultVisualStyles.CellStyles.Default.Padding = padding4;
            this.superGridControl1.PrimaryGrid.Filter.RowHeight = 30;
            this.superGridControl1.PrimaryGrid.Filter.ShowToolTips = false;
            this.superGridControl1.PrimaryGrid.Filter.Visible = true;
            this.superGridControl1.PrimaryGrid.Footer.Text = resources.GetString("resource.Text1");
            this.superGridControl1.PrimaryGrid.GroupByRow.Text = resources.GetString("resource.Text2");
            this.superGridControl1.PrimaryGrid.Header.Text = resources.GetString("resource.Text3");
            this.superGridControl1.PrimaryGrid.MouseEditMode = DevComponents.DotNetBar.SuperGrid.MouseEditMode.SingleClick;
            this.superGridControl1.PrimaryGrid.NoRowsText = resources.GetString("superGridControl1.PrimaryGrid.NoRowsText");
            this.superGridControl1.PrimaryGrid.NullString = resources.GetString("superGridControl1.PrimaryGrid.NullString");
            this.superGridControl1.PrimaryGrid.ShowInsertRow = true;
            this.superGridControl1.PrimaryGrid.Title.Text = resources.GetString("resource.Text4");
            this.superGridControl1.PrimaryGrid.UseAlternateColumnStyle = true;
            this.superGridControl1.RowSetDefaultValues += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridRowSetDefaultValuesEventArgs>(this.SuperGridControl1_RowSetDefaultValues);
            // 
            // columnName
            // 
            this.columnName.DataPropertyName = "Name";
            resources.ApplyResources(this.columnName, "columnName");
            this.columnName.Name = "";
            // 
            // columnAddress
            // 
            this.columnAddress.DataPropertyName = "AddressHex";
            resources.ApplyResources(this.columnAddress, "columnAddress");
            this.columnAddress.Name = "";
            // 
            // columnType
            // 
            this.columnType.DataPropertyName = "Type";
            resources.ApplyResources(this.columnType, "columnType");
            this.columnType.Name = "";
            this.columnType.Width = 120;
            // 
            // columnValue
            // 
            this.columnValue.DataPropertyName = "Value";
            resources.ApplyResources(this.columnValue, "columnValue");
            this.columnValue.Name = "";
            // 
            // columnReceive
            // 
            this.columnReceive.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl);
            resources.ApplyResources(this.columnReceive, "columnReceive");
            this.columnReceive.Name = "";
            // 
            // columnSend
            // 
            this.columnSend.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridButtonXEditControl);
            resources.ApplyResources(this.columnSend, "columnSend");
            this.columnSend.Name = "";
            // 
            // ParameterTestForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.superGridControl1);
            this.Name = "ParameterTestForm";
            this.ShowIcon = false;
            this.TitleText = "Parameter Test";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParameterTestForm_FormClosing);
            this.Load += new System.EventHandler(this.ParameterTestForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
        private DevComponents.DotNetBar.SuperGrid.SuperGridControl superGridControl1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnName;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnAddress;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnType;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnValue;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnReceive;
        private DevComponents.DotNetBar.SuperGrid.GridColumn columnSend;
    }
}
