using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace dorlabex
{
	partial class Form2 : global::System.Windows.Forms.Form
	{
		protected override void Dispose(bool disposing)
		{
			try
			{
				bool flag = disposing && this.components != null;
				if (flag)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::dorlabex.Form2));
			this.timer1 = new global::System.Windows.Forms.Timer(this.components);
			this.labelue = new global::System.Windows.Forms.Label();
			this.labelsita = new global::System.Windows.Forms.Label();
			this.contextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.垂直固定ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.水平固定ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new global::System.Windows.Forms.ToolStripSeparator();
			this.閉じるToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new global::System.Windows.Forms.ToolStripSeparator();
			this.一時消えるToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.すべて閉じるToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.同期するToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new global::System.Windows.Forms.ToolStripSeparator();
			this.終了ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.pictureBox1 = new global::System.Windows.Forms.PictureBox();
			this.toolStripMenuItem4 = new global::System.Windows.Forms.ToolStripSeparator();
			this.ボタンを消すToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			base.SuspendLayout();
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.Tick += new global::System.EventHandler(this.timer1_Tick);
			this.labelue.BackColor = global::System.Drawing.Color.Black;
			this.labelue.Location = new global::System.Drawing.Point(186, 26);
			this.labelue.Name = "labelue";
			this.labelue.Size = new global::System.Drawing.Size(30, 30);
			this.labelue.TabIndex = 0;
			this.labelue.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.labelue_MouseMove);
			this.labelue.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.labelue_MouseDown);
			this.labelue.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.labelue_MouseUp);
			this.labelsita.BackColor = global::System.Drawing.Color.Black;
			this.labelsita.ContextMenuStrip = this.contextMenuStrip1;
			this.labelsita.Location = new global::System.Drawing.Point(186, 354);
			this.labelsita.Name = "labelsita";
			this.labelsita.Size = new global::System.Drawing.Size(30, 30);
			this.labelsita.TabIndex = 1;
			this.labelsita.DoubleClick += new global::System.EventHandler(this.labelsita_DoubleClick);
			this.labelsita.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.labelsita_MouseMove);
			this.labelsita.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.labelsita_MouseDown);
			this.labelsita.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.labelsita_MouseUp);
			this.contextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
			{
				this.垂直固定ToolStripMenuItem,
				this.水平固定ToolStripMenuItem,
				this.toolStripMenuItem1,
				this.閉じるToolStripMenuItem,
				this.toolStripMenuItem2,
				this.一時消えるToolStripMenuItem,
				this.ボタンを消すToolStripMenuItem,
				this.toolStripMenuItem4,
				this.すべて閉じるToolStripMenuItem,
				this.同期するToolStripMenuItem,
				this.toolStripMenuItem3,
				this.終了ToolStripMenuItem
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new global::System.Drawing.Size(153, 226);
			this.垂直固定ToolStripMenuItem.CheckOnClick = true;
			this.垂直固定ToolStripMenuItem.Name = "垂直固定ToolStripMenuItem";
			this.垂直固定ToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.垂直固定ToolStripMenuItem.Text = "垂直固定";
			this.垂直固定ToolStripMenuItem.Click += new global::System.EventHandler(this.垂直固定ToolStripMenuItem_Click);
			this.水平固定ToolStripMenuItem.CheckOnClick = true;
			this.水平固定ToolStripMenuItem.Name = "水平固定ToolStripMenuItem";
			this.水平固定ToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.水平固定ToolStripMenuItem.Text = "水平固定";
			this.水平固定ToolStripMenuItem.Click += new global::System.EventHandler(this.水平固定ToolStripMenuItem_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new global::System.Drawing.Size(149, 6);
			this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
			this.閉じるToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.閉じるToolStripMenuItem.Text = "閉じる";
			this.閉じるToolStripMenuItem.Click += new global::System.EventHandler(this.閉じるToolStripMenuItem_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new global::System.Drawing.Size(149, 6);
			this.一時消えるToolStripMenuItem.Name = "一時消えるToolStripMenuItem";
			this.一時消えるToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.一時消えるToolStripMenuItem.Text = "一時消える";
			this.一時消えるToolStripMenuItem.Click += new global::System.EventHandler(this.一時消えるToolStripMenuItem_Click);
			this.すべて閉じるToolStripMenuItem.Name = "すべて閉じるToolStripMenuItem";
			this.すべて閉じるToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.すべて閉じるToolStripMenuItem.Text = "すべて閉じる";
			this.すべて閉じるToolStripMenuItem.Click += new global::System.EventHandler(this.すべて閉じるToolStripMenuItem_Click);
			this.同期するToolStripMenuItem.CheckOnClick = true;
			this.同期するToolStripMenuItem.Name = "同期するToolStripMenuItem";
			this.同期するToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.同期するToolStripMenuItem.Text = "同期する";
			this.同期するToolStripMenuItem.Click += new global::System.EventHandler(this.同期するToolStripMenuItem_Click);
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new global::System.Drawing.Size(149, 6);
			this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
			this.終了ToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.終了ToolStripMenuItem.Text = "終了";
			this.終了ToolStripMenuItem.Click += new global::System.EventHandler(this.終了ToolStripMenuItem_Click);
			this.pictureBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new global::System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new global::System.Drawing.Size(257, 428);
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new global::System.Drawing.Size(149, 6);
			this.ボタンを消すToolStripMenuItem.Name = "ボタンを消すToolStripMenuItem";
			this.ボタンを消すToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
			this.ボタンを消すToolStripMenuItem.Text = "ボタンを消す";
			this.ボタンを消すToolStripMenuItem.Click += new global::System.EventHandler(this.ボタンを消すToolStripMenuItem_Click);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::System.Drawing.Color.DimGray;
			base.ClientSize = new global::System.Drawing.Size(257, 428);
			base.Controls.Add(this.labelsita);
			base.Controls.Add(this.labelue);
			base.Controls.Add(this.pictureBox1);
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "Form2";
			base.ShowInTaskbar = false;
			this.Text = "Form2";
			base.TopMost = true;
			base.TransparencyKey = global::System.Drawing.Color.DimGray;
			base.Load += new global::System.EventHandler(this.Form2_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			base.ResumeLayout(false);
		}

		private IContainer components;

		private global::System.Windows.Forms.Timer timer1;

		private global::System.Windows.Forms.Label labelue;

		private global::System.Windows.Forms.Label labelsita;

		private global::System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

		private global::System.Windows.Forms.PictureBox pictureBox1;

		private global::System.Windows.Forms.ToolStripMenuItem 垂直固定ToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem 水平固定ToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem 閉じるToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;

		private global::System.Windows.Forms.ToolStripMenuItem 終了ToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem 一時消えるToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem すべて閉じるToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem 同期するToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;

		private global::System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;

		private global::System.Windows.Forms.ToolStripMenuItem ボタンを消すToolStripMenuItem;
	}
}
