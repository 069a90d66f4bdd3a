namespace steeringWheelTraining;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;

partial class SceneMain
{
	/// <summary>
	/// 設計工具所需的變數。
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.PictureBox pictureBox1;
	private System.Windows.Forms.Label labNameVersion;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.TextBox txtName;

	private System.Windows.Forms.TextBox txtUserId;

	private System.Windows.Forms.Label label2;

	private System.Windows.Forms.Label label1;

	private System.Windows.Forms.Button btnStart;

	private System.Windows.Forms.Button btnResetPermissions;

	/// <summary>
	/// 清除任何使用中的資源。
	/// </summary>
	/// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Windows Form 設計工具產生的程式碼
	/// </summary>
	private void InitializeComponent()
	{
		pictureBox1 = new System.Windows.Forms.PictureBox();
		labNameVersion = new System.Windows.Forms.Label();
		groupBox2 = new System.Windows.Forms.GroupBox();
		txtName = new System.Windows.Forms.TextBox();
		label2 = new System.Windows.Forms.Label();
		txtUserId = new System.Windows.Forms.TextBox();
		label1 = new System.Windows.Forms.Label();
		btnStart = new System.Windows.Forms.Button();
		btnResetPermissions = new System.Windows.Forms.Button();
		((ISupportInitialize)pictureBox1).BeginInit();
		groupBox2.SuspendLayout();
		SuspendLayout();

		pictureBox1.Image = Properties.Resources.emvlogo_banner_with_slogan;
		pictureBox1.Location = new System.Drawing.Point(0, -2);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new System.Drawing.Size(845, 99);
		pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		pictureBox1.TabIndex = 32;
		pictureBox1.TabStop = false;
		// 
		// labNameVersion
		// 
		labNameVersion.Font = new System.Drawing.Font("PMingLiU", 20.25F);
		labNameVersion.Location = new System.Drawing.Point(0, 109);
		labNameVersion.Name = "labNameVersion";
		labNameVersion.Size = new System.Drawing.Size(845, 34);
		labNameVersion.TabIndex = 37;
		labNameVersion.Text = "-------------------------";
		labNameVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// groupBox2
		// 
		groupBox2.Controls.Add(txtName);
		groupBox2.Controls.Add(label2);
		groupBox2.Controls.Add(txtUserId);
		groupBox2.Controls.Add(label1);
		groupBox2.Font = new System.Drawing.Font("PMingLiU", 12F);
		groupBox2.Location = new System.Drawing.Point(0, 161);
		groupBox2.Margin = new System.Windows.Forms.Padding(4);
		groupBox2.Name = "groupBox2";
		groupBox2.Padding = new System.Windows.Forms.Padding(4);
		groupBox2.Size = new System.Drawing.Size(845, 93);
		groupBox2.TabIndex = 1;
		groupBox2.TabStop = false;
		groupBox2.Text = "會員資料";
		// 
		// txtName
		// 
		txtName.Location = new System.Drawing.Point(335, 36);
		txtName.Margin = new System.Windows.Forms.Padding(4);
		txtName.Name = "txtName";
		txtName.ReadOnly = true;
		txtName.Size = new System.Drawing.Size(342, 27);
		txtName.TabIndex = 3;
		// 
		// label2
		// 
		label2.AutoSize = true;
		label2.Location = new System.Drawing.Point(267, 42);
		label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(43, 16);
		label2.TabIndex = 2;
		label2.Text = "名稱:";
		// 
		// txtUserId
		// 
		txtUserId.Location = new System.Drawing.Point(120, 36);
		txtUserId.Margin = new System.Windows.Forms.Padding(4);
		txtUserId.Name = "txtUserId";
		txtUserId.ReadOnly = true;
		txtUserId.Size = new System.Drawing.Size(116, 27);
		txtUserId.TabIndex = 1;
		// 
		// label1
		// 
		label1.AutoSize = true;
		label1.Location = new System.Drawing.Point(20, 42);
		label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(75, 16);
		label1.TabIndex = 0;
		label1.Text = "會員編號:";
		// 
		// btnStart
		// 
		btnStart.Font = new System.Drawing.Font("PMingLiU", 18F);
		btnStart.Location = new System.Drawing.Point(352, 330);
		btnStart.Margin = new System.Windows.Forms.Padding(4);
		btnStart.Name = "btnStart";
		btnStart.Size = new System.Drawing.Size(121, 65);
		btnStart.TabIndex = 20;
		btnStart.Text = "開始";
		btnStart.UseVisualStyleBackColor = true;
		btnStart.Click += btnStart_Click;
		// 
		// btnResetPermissions
		// 
		btnResetPermissions.Location = new System.Drawing.Point(0, 0);
		btnResetPermissions.Name = "btnResetPermissions";
		btnResetPermissions.Size = new System.Drawing.Size(75, 23);
		btnResetPermissions.TabIndex = 0;

		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
		BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
		ClientSize = new System.Drawing.Size(845, 442);
		Controls.Add(groupBox2);
		Controls.Add(labNameVersion);
		Controls.Add(pictureBox1);
		Controls.Add(btnStart);
		Margin = new System.Windows.Forms.Padding(4);
		MaximizeBox = false;
		Name = "SceneMain";
		StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		FormClosing += SceneMain_FormClosing;
		Load += SceneMain_Load;
		((ISupportInitialize)pictureBox1).EndInit();
		groupBox2.ResumeLayout(false);
		groupBox2.PerformLayout();
		ResumeLayout(false);
	}
}
