namespace RowConfigurator
{
    partial class CalibrationWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblThrHi = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblThrLo = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblThrBkg = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblRowDistance = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSignal = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblProposedHi = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblProposedLo = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "High threshold:";
            // 
            // lblThrHi
            // 
            this.lblThrHi.Location = new System.Drawing.Point(190, 15);
            this.lblThrHi.Name = "lblThrHi";
            this.lblThrHi.Size = new System.Drawing.Size(132, 13);
            this.lblThrHi.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(150, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Low threshold:";
            // 
            // lblThrLo
            // 
            this.lblThrLo.Location = new System.Drawing.Point(190, 38);
            this.lblThrLo.Name = "lblThrLo";
            this.lblThrLo.Size = new System.Drawing.Size(132, 13);
            this.lblThrLo.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 61);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Background threshold:";
            // 
            // lblThrBkg
            // 
            this.lblThrBkg.Location = new System.Drawing.Point(190, 61);
            this.lblThrBkg.Name = "lblThrBkg";
            this.lblThrBkg.Size = new System.Drawing.Size(132, 13);
            this.lblThrBkg.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(150, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Row distance:";
            // 
            // lblRowDistance
            // 
            this.lblRowDistance.Location = new System.Drawing.Point(190, 84);
            this.lblRowDistance.Name = "lblRowDistance";
            this.lblRowDistance.Size = new System.Drawing.Size(132, 13);
            this.lblRowDistance.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(150, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Clean-water signal:";
            // 
            // lblSignal
            // 
            this.lblSignal.Location = new System.Drawing.Point(190, 145);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Size = new System.Drawing.Size(132, 13);
            this.lblSignal.TabIndex = 9;
            this.lblSignal.Text = "-";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 168);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Proposed high threshold:";
            // 
            // lblProposedHi
            // 
            this.lblProposedHi.Location = new System.Drawing.Point(190, 168);
            this.lblProposedHi.Name = "lblProposedHi";
            this.lblProposedHi.Size = new System.Drawing.Size(132, 13);
            this.lblProposedHi.TabIndex = 11;
            this.lblProposedHi.Text = "-";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(12, 191);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(150, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "Proposed low threshold:";
            // 
            // lblProposedLo
            // 
            this.lblProposedLo.Location = new System.Drawing.Point(190, 191);
            this.lblProposedLo.Name = "lblProposedLo";
            this.lblProposedLo.Size = new System.Drawing.Size(132, 13);
            this.lblProposedLo.TabIndex = 13;
            this.lblProposedLo.Text = "-";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 222);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(310, 13);
            this.lblStatus.TabIndex = 14;
            this.lblStatus.Text = "Press Measure with the sensor in clean water.";
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(12, 110);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(75, 23);
            this.btnMeasure.TabIndex = 15;
            this.btnMeasure.Text = "Measure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(166, 250);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(247, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CalibrationWizard
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(334, 285);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnMeasure);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblProposedLo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblProposedHi);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblSignal);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblRowDistance);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblThrBkg);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblThrLo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblThrHi);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalibrationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalibrationWizard_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblThrHi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblThrLo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblThrBkg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblRowDistance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSignal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblProposedHi;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblProposedLo;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnMeasure;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
