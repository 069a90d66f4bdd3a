namespace steeringWheelTraining;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;

partial class SceneGame
{
	/// <summary>
	/// 設計工具所需的變數。
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.Panel webPanel;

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
		webPanel = new System.Windows.Forms.Panel();
		SuspendLayout();

		webPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        webPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        webPanel.BackColor = System.Drawing.SystemColors.Control;
        webPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        webPanel.Location = new System.Drawing.Point(1, -1);
        webPanel.Margin = new System.Windows.Forms.Padding(0);
        webPanel.Name = "webPanel";
        webPanel.Size = new System.Drawing.Size(1263, 1010);
        webPanel.TabIndex = 11;
		// 
		// SceneGame
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(1264, 1011);
        Controls.Add(webPanel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(4);
        Name = "SceneGame";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "zzzz";
		FormClosing += SceneGame_FormClosing;
		Load += SceneGame_Load;
		ResumeLayout(false);
	}

}
