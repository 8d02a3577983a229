/*
 * Shows the Ethernet inverters held in the shared wizard data as a list, lets the user delete
 * selected entries, and builds a combined protocol object from the remaining list when the wizard
 * data is updated. Each time the page becomes visible, the columns are rebuilt first, adding the
 * Unit ID, sensor and FTP columns only when some inverter needs them. The rows are then filled
 * using the flags that rebuild set, so the two steps must run in that order. Next stays disabled
 * while the list is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SolarDisplayConfiguratorBase;
using SolarDisplayConfigurator.Inverter;
using SolarDisplayConfigurator.Protocol;

namespace SolarDisplayConfigurator
{
	/// <summary>
	/// Summary description for WizPageEthInverterOverview.
	/// </summary>
	public class WizPageEthInverterOverview : WizardPageBase
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ListView listViewInverter;
		private System.Windows.Forms.ColumnHeader columnHeaderIpAdr;
		private System.Windows.Forms.ColumnHeader columnHeaderPort;
		private System.Windows.Forms.ColumnHeader columnHeaderNetProtocol;
		private System.Windows.Forms.ColumnHeader columnHeaderSensor;
		private System.Windows.Forms.ColumnHeader columnHeaderUser;
		private System.Windows.Forms.ColumnHeader columnHeaderPassword;
		private System.Windows.Forms.ColumnHeader columnHeaderPath;
		private System.Windows.Forms.ColumnHeader columnHeaderID;
		private System.Windows.Forms.ColumnHeader columnHeaderInverter;
		private System.Windows.Forms.Button buttonDelete;
	
		private WizardData _wizardData;
		/// <summary>
		/// Set by InitListViewInverter and read by UpdateListViewInverter, so each row gets exactly
		/// one cell per optional column that was added.
		/// </summary>
		private bool _colModbusUnitID;
		private bool _colSensor;
		private bool _colFtpAccessData;
	
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
	
		public WizPageEthInverterOverview(WizardData data, string stepName) : base(stepName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			InitializeToolTip();
			_wizardData = data;
		}
		
		private void InitializeToolTip()
		{
			toolTip.SetToolTip(listViewInverter, _rmMessage.GetString("strToolTipInvList"));
			toolTip.SetToolTip(buttonDelete, _rmMessage.GetString("strToolTipInvDel"));
		}
	
		/// <summary>
		/// Rebuilding on every show picks up inverters added or removed on other wizard pages.
		/// </summary>
		private void WizPageEthInverterOverview_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				InitListViewInverter();
				UpdateListViewInverter();
				EnableNavBtns(true);
			}
		}
	
		private void buttonDelete_Click(object sender, EventArgs e)
		{
			// Only the data list is changed inside the loop; the ListView items stay untouched
			// until UpdateListViewInverter, so SelectedItems and its count stay stable while
			// iterating.
			for (int i = 0; i < listViewInverter.SelectedItems.Count; i++)
			{
				EthInverterParam ethInvParam = listViewInverter.SelectedItems[i].Tag as EthInverterParam;
				_wizardData.EthInverterList.Remove(ethInvParam);
			}
			// Only the rows are refreshed, so optional columns keep their layout until the page is
			// shown again.
			UpdateListViewInverter();
			EnableNavBtns(true);
		}
		
		private void InitListViewInverter()
		{
			// Drops all nine designer-added columns and re-adds the four fixed ones. For example,
			// a list with one MODBUS and one FTP inverter, neither supporting an external sensor,
			// ends with 4 + 1 + 3 = 8 columns.
			listViewInverter.Columns.Clear();
			listViewInverter.Columns.Add(columnHeaderInverter);
			listViewInverter.Columns.Add(columnHeaderIpAdr);
			listViewInverter.Columns.Add(columnHeaderPort);
			listViewInverter.Columns.Add(columnHeaderNetProtocol);
			_colModbusUnitID = false;
			_colSensor = false;
			_colFtpAccessData = false;

			// if ModbusTCP, add Unit ID column
			foreach (EthInverterParam inv in _wizardData.EthInverterList)
			{
				if (!_colModbusUnitID && inv.NetProtocol == NetworkProtocolType.MODBUS)
				{
					listViewInverter.Columns.Add(columnHeaderID);
					_colModbusUnitID = true;
					break;
				}
			}

			// Adds the sensor column if any inverter's type supports an external sensor, whatever
			// its protocol.
			foreach (EthInverterParam inv in _wizardData.EthInverterList)
			{
				if (!_colSensor && inv.Inverter.ExtSensorSupported())
				{
					listViewInverter.Columns.Add(columnHeaderSensor);
					_colSensor = true;
					break;
				}
			}

			// if FTP, add FTP access data columns
			foreach (EthInverterParam inv in _wizardData.EthInverterList)
			{
				if (!_colFtpAccessData && inv.NetProtocol == NetworkProtocolType.FTP)
				{
					listViewInverter.Columns.Add(columnHeaderUser);
					listViewInverter.Columns.Add(columnHeaderPassword);
					listViewInverter.Columns.Add(columnHeaderPath);
					_colFtpAccessData = true;
					break;
				}
			}
		}
		
		private void UpdateListViewInverter()
		{
			listViewInverter.Items.Clear();
			foreach (EthInverterParam inv in _wizardData.EthInverterList)
			{
				ListViewItem item = new ListViewItem(inv.Inverter.Name);
				item.Tag = inv;

				item.SubItems.Add(inv.IpAdr);
				item.SubItems.Add(inv.Port.ToString());
				item.SubItems.Add(inv.NetProtocol.ToString());

				// The optional cells are added in the same order as the optional columns: Unit ID,
				// sensor, then FTP.
				if (_colModbusUnitID)
				{
					if (inv.NetProtocol == NetworkProtocolType.MODBUS)
					{
						// Relies on every MODBUS entry being a ModbusTcpInverterParam to read its
						// UnitID.
						ModbusTcpInverterParam invModbusTcp = inv as ModbusTcpInverterParam;
						item.SubItems.Add(invModbusTcp.UnitID.ToString());
					}
					else
					{
						// The placeholder keeps later cells aligned under their own columns for
						// non-MODBUS rows.
						item.SubItems.Add("-");
					}
				}
				if (_colSensor)
				{
					// Shows the marker when the sensor is enabled for this inverter, and leaves
					// the cell blank otherwise.
					item.SubItems.Add(inv.ExtSensor ? "●" : "");
				}
				if (_colFtpAccessData)
				{
					if (inv.NetProtocol == NetworkProtocolType.FTP)
					{
						FtpInverterParam invFtp = inv as FtpInverterParam;
						item.SubItems.Add(invFtp.User);
						item.SubItems.Add(invFtp.Password);
						item.SubItems.Add(invFtp.Path);
					}
					else
					{
						// Three blank cells fill the user, password and path columns for non-FTP
						// rows.
						item.SubItems.Add("");
						item.SubItems.Add("");
						item.SubItems.Add("");
					}
				}
				listViewInverter.Items.Add(item);
			}
		}

		public override bool DoNext()
		{
			return base.DoNext();
		}
	
		public override bool DoPrev()
		{
			return base.DoPrev();
		}
	
		public override void UpdateWizardData()
		{
			// Replaces any earlier combined protocol with one built from the list as it stands
			// now.
			EthCombinedCreater creator = new EthCombinedCreater();
			_wizardData.EthCombinedProt = creator.Create(_wizardData.EthInverterList);
		}

		protected override void EnableNavBtns(bool enable)
		{
			base.EnableNavBtns(enable);
			if (enable)
			{
				// Next requires at least one inverter; when enable is false, the base class alone
				// decides the button states.
				buttonNext.Enabled = (_wizardData.EthInverterList.Count > 0);
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageEthInverterOverview));
			this.labelTitle = new System.Windows.Forms.Label();
			this.listViewInverter = new System.Windows.Forms.ListView();
			this.columnHeaderInverter = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIpAdr = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPort = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNetProtocol = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSensor = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPassword = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.panelPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
			this.buttonCancel.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
			this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
			this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
			this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			// 
			// panelPage
			// 
			resources.ApplyResources(this.panelPage, "panelPage");
			this.panelPage.Controls.Add(this.buttonDelete);
			this.panelPage.Controls.Add(this.listViewInverter);
			this.panelPage.Controls.Add(this.labelTitle);
			this.errorProvider.SetError(this.panelPage, resources.GetString("panelPage.Error"));
			this.errorProvider.SetIconAlignment(this.panelPage, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelPage.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelPage, ((int)(resources.GetObject("panelPage.IconPadding"))));
			this.toolTip.SetToolTip(this.panelPage, resources.GetString("panelPage.ToolTip"));
			// 
			// errorProvider
			// 
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// buttonNext
			// 
			resources.ApplyResources(this.buttonNext, "buttonNext");
			this.errorProvider.SetError(this.buttonNext, resources.GetString("buttonNext.Error"));
			this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
			this.buttonNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
			this.errorProvider.SetIconAlignment(this.buttonNext, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonNext.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonNext, ((int)(resources.GetObject("buttonNext.IconPadding"))));
			this.toolTip.SetToolTip(this.buttonNext, resources.GetString("buttonNext.ToolTip"));
			// 
			// buttonBack
			// 
			resources.ApplyResources(this.buttonBack, "buttonBack");
			this.errorProvider.SetError(this.buttonBack, resources.GetString("buttonBack.Error"));
			this.buttonBack.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonBack.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
			this.buttonBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
			this.errorProvider.SetIconAlignment(this.buttonBack, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonBack.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonBack, ((int)(resources.GetObject("buttonBack.IconPadding"))));
			this.toolTip.SetToolTip(this.buttonBack, resources.GetString("buttonBack.ToolTip"));
			// 
			// panelBottom
			// 
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.errorProvider.SetError(this.panelBottom, resources.GetString("panelBottom.Error"));
			this.errorProvider.SetIconAlignment(this.panelBottom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panelBottom.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.panelBottom, ((int)(resources.GetObject("panelBottom.IconPadding"))));
			this.toolTip.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.errorProvider.SetError(this.labelTitle, resources.GetString("labelTitle.Error"));
			this.errorProvider.SetIconAlignment(this.labelTitle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTitle.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.labelTitle, ((int)(resources.GetObject("labelTitle.IconPadding"))));
			this.labelTitle.Name = "labelTitle";
			this.toolTip.SetToolTip(this.labelTitle, resources.GetString("labelTitle.ToolTip"));
			// 
			// listViewInverter
			// 
			resources.ApplyResources(this.listViewInverter, "listViewInverter");
			this.listViewInverter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderInverter,
            this.columnHeaderIpAdr,
            this.columnHeaderPort,
            this.columnHeaderNetProtocol,
            this.columnHeaderID,
            this.columnHeaderSensor,
            this.columnHeaderUser,
            this.columnHeaderPassword,
            this.columnHeaderPath});
			this.errorProvider.SetError(this.listViewInverter, resources.GetString("listViewInverter.Error"));
			this.listViewInverter.FullRowSelect = true;
			this.listViewInverter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewInverter.HideSelection = false;
			this.errorProvider.SetIconAlignment(this.listViewInverter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listViewInverter.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.listViewInverter, ((int)(resources.GetObject("listViewInverter.IconPadding"))));
			this.listViewInverter.Name = "listViewInverter";
			this.toolTip.SetToolTip(this.listViewInverter, resources.GetString("listViewInverter.ToolTip"));
			this.listViewInverter.UseCompatibleStateImageBehavior = false;
			this.listViewInverter.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderInverter
			// 
			resources.ApplyResources(this.columnHeaderInverter, "columnHeaderInverter");
			// 
			// columnHeaderIpAdr
			// 
			resources.ApplyResources(this.columnHeaderIpAdr, "columnHeaderIpAdr");
			// 
			// columnHeaderPort
			// 
			resources.ApplyResources(this.columnHeaderPort, "columnHeaderPort");
			// 
			// columnHeaderNetProtocol
			// 
			resources.ApplyResources(this.columnHeaderNetProtocol, "columnHeaderNetProtocol");
			// 
			// columnHeaderID
			// 
			resources.ApplyResources(this.columnHeaderID, "columnHeaderID");
			// 
			// columnHeaderSensor
			// 
			resources.ApplyResources(this.columnHeaderSensor, "columnHeaderSensor");
			// 
			// columnHeaderUser
			// 
			resources.ApplyResources(this.columnHeaderUser, "columnHeaderUser");
			// 
			// columnHeaderPassword
			// 
			resources.ApplyResources(this.columnHeaderPassword, "columnHeaderPassword");
			// 
			// columnHeaderPath
			// 
			resources.ApplyResources(this.columnHeaderPath, "columnHeaderPath");
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.BackColor = System.Drawing.Color.Transparent;
			this.errorProvider.SetError(this.buttonDelete, resources.GetString("buttonDelete.Error"));
			this.buttonDelete.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.buttonDelete.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(228)))), ((int)(((byte)(247)))));
			this.buttonDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(241)))), ((int)(((byte)(251)))));
			this.errorProvider.SetIconAlignment(this.buttonDelete, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonDelete.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.buttonDelete, ((int)(resources.GetObject("buttonDelete.IconPadding"))));
			this.buttonDelete.Name = "buttonDelete";
			this.toolTip.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "WizPageEthInverterOverview";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.VisibleChanged += new System.EventHandler(this.WizPageEthInverterOverview_VisibleChanged);
			this.panelPage.ResumeLayout(false);
			this.panelPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
