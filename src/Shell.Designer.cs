namespace IMotionPlus
{
    partial class Shell
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
        private DevComponents.DotNetBar.Bar barPrompt;
        private DevComponents.DotNetBar.LabelItem lblMsg;
        private System.Windows.Forms.TextBox textBox1;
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Shell));
            barPrompt = new DevComponents.DotNetBar.Bar();
            btnStatus = new DevComponents.DotNetBar.ButtonItem();
            lblMsg = new DevComponents.DotNetBar.LabelItem();
            labelItem1 = new DevComponents.DotNetBar.LabelItem();
            lblWiseModel = new DevComponents.DotNetBar.LabelItem();
            labelItem2 = new DevComponents.DotNetBar.LabelItem();
            lblSoftwareVersion = new DevComponents.DotNetBar.LabelItem();
            labelItem3 = new DevComponents.DotNetBar.LabelItem();
            lblHardwareVersion = new DevComponents.DotNetBar.LabelItem();
            textBox1 = new System.Windows.Forms.TextBox();
            ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            ribbonBarFunc = new DevComponents.DotNetBar.RibbonBar();
            ribbonBarHelp = new DevComponents.DotNetBar.RibbonBar();
            ribbonTabItem2 = new DevComponents.DotNetBar.RibbonTabItem();
            styleManager1 = new DevComponents.DotNetBar.StyleManager(components);
            timer1 = new System.Windows.Forms.Timer(components);
            timer2 = new System.Windows.Forms.Timer(components);
            timer3 = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)barPrompt).BeginInit();
            ribbonControl1.SuspendLayout();
            ribbonPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // barPrompt
            // 
            resources.ApplyResources(barPrompt, "barPrompt");
            barPrompt.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            barPrompt.AntiAlias = true;
            barPrompt.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            barPrompt.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            barPrompt.IsMaximized = false;
            barPrompt.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]{btnStatus, lblMsg, labelItem1, lblWiseModel, labelItem2, lblSoftwareVersion, labelItem3, lblHardwareVersion});
            barPrompt.Name = "barPrompt";
            barPrompt.Stretch = true;
            barPrompt.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            barPrompt.TabStop = false;
            // 
            // btnStatus
            // 
            btnStatus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnStatus.Image = Properties.Resources.Asterisk;
            btnStatus.ImageFixedSize = new System.Drawing.Size(15, 15);
            btnStatus.ImagePaddingHorizontal = 0;
            btnStatus.ImagePaddingVertical = 0;
            btnStatus.Name = "btnStatus";
            resources.ApplyResources(btnStatus, "btnStatus");
            // 
            // lblMsg
            // 
            lblMsg.Name = "lblMsg";
            lblMsg.Stretch = true;
            resources.ApplyResources(lblMsg, "lblMsg");
            // 
            // labelItem1
            // 
            labelItem1.Name = "labelItem1";
            resources.ApplyResources(labelItem1, "labelItem1");
            // 
            // lblWiseModel
            // 
            lblWiseModel.Name = "lblWiseModel";
            resources.ApplyResources(lblWiseModel, "lblWiseModel");
            lblWiseModel.Width = 130;
            // 
            // labelItem2
            // 
            labelItem2.Name = "labelItem2";
            resources.ApplyResources(labelItem2, "labelItem2");
            // 
            // lblSoftwareVersion
            // 
            lblSoftwareVersion.Name = "lblSoftwareVersion";
            resources.ApplyResources(lblSoftwareVersion, "lblSoftwareVersion");
            lblSoftwareVersion.Width = 60;
            // 
            // labelItem3
            // 
            labelItem3.Name = "labelItem3";
            resources.ApplyResources(labelItem3, "labelItem3");
            // 
            // lblHardwareVersion
            // 
            lblHardwareVersion.Name = "lblHardwareVersion";
            resources.ApplyResources(lblHardwareVersion, "lblHardwareVersion");
            lblHardwareVersion.Width = 60;
            // 
            // textBox1
            // 
            resources.ApplyResources(textBox1, "textBox1");
            textBox1.Name = "textBox1";
            // 
            // ribbonControl1
            // 
            ribbonControl1.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonControl1.CanCustomize = false;
            ribbonControl1.CaptionVisible = true;
            ribbonControl1.Controls.Add(ribbonPanel1);
            resources.ApplyResources(ribbonControl1, "ribbonControl1");
            ribbonControl1.ForeColor = System.Drawing.Color.Black;
            ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]{ribbonTabItem2});
            ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            ribbonControl1.Name = "ribbonControl1";
            ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            ribbonControl1.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.SystemText.MaximizeRibbonText");
            ribbonControl1.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.SystemText.MinimizeRibbonText");
            ribbonControl1.SystemText.QatAddItemText = resources.GetString("ribbonControl1.SystemText.QatAddItemText");
            ribbonControl1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.SystemText.QatCustomizeMenuLabel");
            ribbonControl1.SystemText.QatCustomizeText = resources.GetString("ribbonControl1.SystemText.QatCustomizeText");
            ribbonControl1.SystemText.QatDialogAddButton = resources.GetString("ribbonControl1.SystemText.QatDialogAddButton");
            ribbonControl1.SystemText.QatDialogCancelButton = resources.GetString("ribbonControl1.SystemText.QatDialogCancelButton");
            ribbonControl1.SystemText.QatDialogCaption = resources.GetString("ribbonControl1.SystemText.QatDialogCaption");
            ribbonControl1.SystemText.QatDialogCategoriesLabel = resources.GetString("ribbonControl1.SystemText.QatDialogCategoriesLabel");
            ribbonControl1.SystemText.QatDialogOkButton = resources.GetString("ribbonControl1.SystemText.QatDialogOkButton");
            ribbonControl1.SystemText.QatDialogPlacementCheckbox = resources.GetString("ribbonControl1.SystemText.QatDialogPlacementCheckbox");
            ribbonControl1.SystemText.QatDialogRemoveButton = resources.GetString("ribbonControl1.SystemText.QatDialogRemoveButton");
            ribbonControl1.SystemText.QatPlaceAboveRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceAboveRibbonText");
            ribbonControl1.SystemText.QatPlaceBelowRibbonText = resources.GetString("ribbonControl1.SystemText.QatPlaceBelowRibbonText");
            ribbonControl1.SystemText.QatRemoveItemText = resources.GetString("ribbonControl1.SystemText.QatRemoveItemText");
            ribbonControl1.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            ribbonPanel1.Controls.Add(ribbonBarFunc);
            ribbonPanel1.Controls.Add(ribbonBarHelp);
            resources.ApplyResources(ribbonPanel1, "ribbonPanel1");
            ribbonPanel1.Name = "ribbonPanel1";
            ribbonPanel1.StretchLastRibbonBar = true;
            // 
            // 
            // 
            ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // ribbonBarFunc
            // 
            ribbonBarFunc.AutoOverflowEnabled = false;
            // 
            // 
            // 
            ribbonBarFunc.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarFunc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarFunc.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBarFunc, "ribbonBarFunc");
            ribbonBarFunc.DragDropSupport = true;
            ribbonBarFunc.Name = "ribbonBarFunc";
            ribbonBarFunc.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            ribbonBarFunc.Tag = "Func";
            // 
            // 
            // 
            ribbonBarFunc.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarFunc.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarFunc.TitleVisible = false;
            // 
            // ribbonBarHelp
            // 
            ribbonBarHelp.AutoOverflowEnabled = false;
            // 
            // 
            // 
            ribbonBarHelp.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarHelp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarHelp.CanCustomize = false;
            ribbonBarHelp.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(ribbonBarHelp, "ribbonBarHelp");
            ribbonBarHelp.DragDropSupport = true;
            ribbonBarHelp.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            ribbonBarHelp.Name = "ribbonBarHelp";
            ribbonBarHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            ribbonBarHelp.Tag = "Help";
            // 
            // 
            // 
            ribbonBarHelp.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            ribbonBarHelp.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            ribbonBarHelp.TitleVisible = false;
            // 
            // ribbonTabItem2
            // 
            ribbonTabItem2.Checked = true;
            ribbonTabItem2.Name = "ribbonTabItem2";
            ribbonTabItem2.Panel = ribbonPanel1;
            resources.ApplyResources(ribbonTabItem2, "ribbonTabItem2");
            // 
            // styleManager1
            // 
            styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2016White;
            styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(43, 87, 154));
            // 
            // timer1
            // 
            timer1.Interval = 200;
            timer1.Tick += timer1_Tick;
            // 
            // timer2
            // 
            timer2.Enabled = true;
            timer2.Interval = 1000;
            timer2.Tick += timer2_Tick;
            // 
            // timer3
            // 
            timer3.Enabled = true;
            timer3.Interval = 200;
            timer3.Tick += timer3_Tick;
            // 
            // Shell
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ribbonControl1);
            Controls.Add(barPrompt);
            Name = "Shell";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Load += Shell_Load;
            ((System.ComponentModel.ISupportInitialize)barPrompt).EndInit();
            ribbonControl1.ResumeLayout(false);
            ribbonControl1.PerformLayout();
            ribbonPanel1.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBarFunc;
        private DevComponents.DotNetBar.RibbonBar ribbonBarHelp;
        private DevComponents.DotNetBar.RibbonTabItem ribbonTabItem2;
        private DevComponents.DotNetBar.StyleManager styleManager1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem lblWiseModel;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.LabelItem lblSoftwareVersion;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private DevComponents.DotNetBar.ButtonItem btnStatus;
        private System.Windows.Forms.Timer timer3;
        private DevComponents.DotNetBar.LabelItem labelItem3;
        private DevComponents.DotNetBar.LabelItem lblHardwareVersion;
    }
}
