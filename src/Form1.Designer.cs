namespace SystemIconInstaller
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CheckBox estartCheck;
        private CheckBox phpCheck;
        private CheckBox pythonCheck;
        private CheckBox javaCheck;
        private CheckBox portCheck;
        private Button install;
        private Label endLabel;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private CheckBox systemIconCheck;
        private Label label1;
        private Label label2;

        /// <summary>
        ///  Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            estartCheck = new CheckBox();
            phpCheck = new CheckBox();
            pythonCheck = new CheckBox();
            javaCheck = new CheckBox();
            portCheck = new CheckBox();
            install = new Button();
            endLabel = new Label();
            linkLabel1 = new LinkLabel();
            linkLabel2 = new LinkLabel();
            systemIconCheck = new CheckBox();
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            // 
            // estartCheck
            // 
            estartCheck.AutoSize = true;
            estartCheck.Location = new Point(12, 12);
            estartCheck.Name = "estartCheck";
            estartCheck.Size = new Size(159, 19);
            estartCheck.TabIndex = 0;
            estartCheck.Text = "E START アプリをインストール";
            estartCheck.UseVisualStyleBackColor = true;
            estartCheck.Visible = false;
            // 
            // phpCheck
            // 
            phpCheck.AutoSize = true;
            phpCheck.Location = new Point(12, 251);
            phpCheck.Name = "phpCheck";
            phpCheck.Size = new Size(145, 19);
            phpCheck.TabIndex = 1;
            phpCheck.Text = "Php最新版をインストール";
            phpCheck.UseVisualStyleBackColor = true;
            // 
            // pythonCheck
            // 
            pythonCheck.AutoSize = true;
            pythonCheck.Location = new Point(12, 276);
            pythonCheck.Name = "pythonCheck";
            pythonCheck.Size = new Size(162, 19);
            pythonCheck.TabIndex = 2;
            pythonCheck.Text = "Python最新版をインストール";
            pythonCheck.UseVisualStyleBackColor = true;
            // 
            // javaCheck
            // 
            javaCheck.AutoSize = true;
            javaCheck.Location = new Point(12, 301);
            javaCheck.Name = "javaCheck";
            javaCheck.Size = new Size(146, 19);
            javaCheck.TabIndex = 3;
            javaCheck.Text = "Java最新版をインストール";
            javaCheck.UseVisualStyleBackColor = true;
            // 
            // portCheck
            // 
            portCheck.AutoSize = true;
            portCheck.Location = new Point(12, 326);
            portCheck.Name = "portCheck";
            portCheck.Size = new Size(121, 19);
            portCheck.TabIndex = 4;
            portCheck.Text = "5000番ポートを開放";
            portCheck.UseVisualStyleBackColor = true;
            // 
            // install
            // 
            install.Location = new Point(12, 351);
            install.Name = "install";
            install.Size = new Size(209, 23);
            install.TabIndex = 5;
            install.Text = "上記の設定でインストールを開始する";
            install.UseVisualStyleBackColor = true;
            install.MouseClick += install_MouseClick;
            // 
            // endLabel
            // 
            endLabel.AutoSize = true;
            endLabel.Location = new Point(12, 380);
            endLabel.Margin = new Padding(3);
            endLabel.Name = "endLabel";
            endLabel.Size = new Size(0, 15);
            endLabel.TabIndex = 6;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new Point(32, 175);
            linkLabel1.Margin = new Padding(3, 3, 3, 0);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(198, 15);
            linkLabel1.TabIndex = 7;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "https://service.estart.jp/app/qa.html";
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // linkLabel2
            // 
            linkLabel2.AutoSize = true;
            linkLabel2.Location = new Point(32, 208);
            linkLabel2.Margin = new Padding(3, 3, 3, 0);
            linkLabel2.Name = "linkLabel2";
            linkLabel2.Size = new Size(215, 15);
            linkLabel2.TabIndex = 8;
            linkLabel2.TabStop = true;
            linkLabel2.Text = "https://www.gmo-insight.jp/agreement";
            linkLabel2.LinkClicked += linkLabel2_LinkClicked;
            // 
            // systemIconCheck
            // 
            systemIconCheck.AutoSize = true;
            systemIconCheck.Checked = true;
            systemIconCheck.CheckState = CheckState.Checked;
            systemIconCheck.Location = new Point(12, 226);
            systemIconCheck.Name = "systemIconCheck";
            systemIconCheck.Size = new Size(148, 19);
            systemIconCheck.TabIndex = 9;
            systemIconCheck.Text = "SystemIconをインストール";
            systemIconCheck.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(32, 37);
            label1.Margin = new Padding(23, 3, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(508, 135);
            label1.TabIndex = 10;
            label1.Text = resources.GetString("label1.Text");
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(32, 190);
            label2.Name = "label2";
            label2.Size = new Size(348, 15);
            label2.TabIndex = 11;
            label2.Text = "また、インストールする前には、必ず、以下の利用規約を参照してください。";
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 511);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(systemIconCheck);
            Controls.Add(linkLabel2);
            Controls.Add(linkLabel1);
            Controls.Add(endLabel);
            Controls.Add(install);
            Controls.Add(portCheck);
            Controls.Add(javaCheck);
            Controls.Add(pythonCheck);
            Controls.Add(phpCheck);
            Controls.Add(estartCheck);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            Text = "SystemIconインストーラー";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
