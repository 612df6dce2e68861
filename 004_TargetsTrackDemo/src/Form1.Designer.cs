namespace TargetsTrackDemo
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            OpenWire.Proxy.SourcePin sourcePin1 = new OpenWire.Proxy.SourcePin();
            Ixvotix.VideoLab.DSAudioPreview dsAudioPreview1 = new Ixvotix.VideoLab.DSAudioPreview();
            OpenWire.Proxy.SinkPin sinkPin4 = new OpenWire.Proxy.SinkPin();
            OpenWire.Proxy.StatePin statePin1 = new OpenWire.Proxy.StatePin();
            OpenWire.Proxy.SinkPin sinkPin5 = new OpenWire.Proxy.SinkPin();
            Ixvotix.AudioLab.DSGraph dsGraph1 = new Ixvotix.AudioLab.DSGraph();
            OpenWire.Proxy.SourcePin sourcePin2 = new OpenWire.Proxy.SourcePin();
            OpenWire.Proxy.StatePin statePin2 = new OpenWire.Proxy.StatePin();
            OpenWire.Proxy.SourcePin sourcePin3 = new OpenWire.Proxy.SourcePin();
            Ixvotix.VideoLab.DSVideoPreview dsVideoPreview1 = new Ixvotix.VideoLab.DSVideoPreview();
            OpenWire.Proxy.SinkPin sinkPin6 = new OpenWire.Proxy.SinkPin();
            Ixvotix.VisionLab.RefineCorners refineCorners1 = new Ixvotix.VisionLab.RefineCorners();
            Ixvotix.VisionLab.TerminationCriteria terminationCriteria1 = new Ixvotix.VisionLab.TerminationCriteria();
            Ixvotix.VisionLab.SearchWindowSize searchWindowSize1 = new Ixvotix.VisionLab.SearchWindowSize();
            Ixvotix.VisionLab.ZeroZoneSize zeroZoneSize1 = new Ixvotix.VisionLab.ZeroZoneSize();
            OpenWire.Proxy.SinkPin sinkPin7 = new OpenWire.Proxy.SinkPin();
            Ixvotix.VisionLab.TerminationCriteria terminationCriteria2 = new Ixvotix.VisionLab.TerminationCriteria();
            Ixvotix.VisionLab.SearchWindowSize searchWindowSize2 = new Ixvotix.VisionLab.SearchWindowSize();
            OpenWire.Proxy.SinkPin sinkPin3 = new OpenWire.Proxy.SinkPin();
            OpenWire.Proxy.SinkPin sinkPin2 = new OpenWire.Proxy.SinkPin();
            OpenWire.Proxy.SinkPin sinkPin1 = new OpenWire.Proxy.SinkPin();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            OpenWire.Proxy.SinkPin sinkPin8 = new OpenWire.Proxy.SinkPin();
            OpenWire.Proxy.SinkPin sinkPin9 = new OpenWire.Proxy.SinkPin();
            OpenWire.Proxy.SourcePin sourcePin4 = new OpenWire.Proxy.SourcePin();
            this.dsVideoPlayer1 = new Ixvotix.VideoLab.DSVideoPlayer(this);
            this.findTargets1 = new Ixvotix.VisionLab.FindTargets(this);
            this.trackTargets1 = new Ixvotix.VisionLab.TrackTargets(this);
            this.imageDisplay1 = new Ixvotix.VideoLab.ImageDisplay(this);
            this.imageDisplay2 = new Ixvotix.VideoLab.ImageDisplay(this);
            this.imageDisplay3 = new Ixvotix.VideoLab.ImageDisplay(this);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.genericFilter1 = new Ixvotix.VideoLab.GenericFilter(this);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dsVideoPlayer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTargets1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargets1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.genericFilter1)).BeginInit();
            this.SuspendLayout();
            // 
            // dsVideoPlayer1
            // 
            sourcePin1.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sourcePin1.ConnectionData")));
            this.dsVideoPlayer1.AudioOutputPin = sourcePin1;
            this.dsVideoPlayer1.AudioPreview = dsAudioPreview1;
            sinkPin4.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin4.ConnectionData")));
            this.dsVideoPlayer1.ClockPin = sinkPin4;
            statePin1.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("statePin1.ConnectionData")));
            this.dsVideoPlayer1.EnablePin = statePin1;
            this.dsVideoPlayer1.FileName = "..\\..\\..\\..\\..\\AVIFiles\\F22Video.wmv";
            sinkPin5.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin5.ConnectionData")));
            this.dsVideoPlayer1.FileNamePin = sinkPin5;
            this.dsVideoPlayer1.Graph = dsGraph1;
            sourcePin2.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sourcePin2.ConnectionData")));
            this.dsVideoPlayer1.OutputPin = sourcePin2;
            statePin2.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("statePin2.ConnectionData")));
            this.dsVideoPlayer1.PausePin = statePin2;
            sourcePin3.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sourcePin3.ConnectionData")));
            this.dsVideoPlayer1.ProgressPin = sourcePin3;
            this.dsVideoPlayer1.PumpPriority = Ixvotix.VideoLab.ThreadPriority.Normal;
            dsVideoPreview1.InternalData = ((Vcl.VclBinaryData)(resources.GetObject("dsVideoPreview1.InternalData")));
            this.dsVideoPlayer1.VideoPreview = dsVideoPreview1;
            this.dsVideoPlayer1.Stopped += new System.EventHandler(this.dsVideoPlayer1_Stopped);
            // 
            // findTargets1
            // 
            this.findTargets1.BlockSize = ((ushort)(3));
            this.findTargets1.HarrisCoeficient = 0.040000000000000001;
            sinkPin6.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin6.ConnectionData")));
            this.findTargets1.InputPin = sinkPin6;
            this.findTargets1.MaxCount = ((uint)(500u));
            this.findTargets1.MinDistance = 10;
            this.findTargets1.Mode = Ixvotix.VisionLab.FindTargetMode.MinEigenVal;
            this.findTargets1.Quality = 0.01;
            refineCorners1.Enabled = true;
            terminationCriteria1.Epsilon = 0.029999999999999999;
            terminationCriteria1.MaxIteration = 10;
            terminationCriteria1.TerminationTypes = new Ixvotix.VisionLab.TerminationTypes(3);
            refineCorners1.TerminationCriteria = terminationCriteria1;
            searchWindowSize1.Height = 10;
            searchWindowSize1.Width = 10;
            refineCorners1.WindowSize = searchWindowSize1;
            zeroZoneSize1.Height = 1;
            zeroZoneSize1.Width = 1;
            refineCorners1.ZeroZone = zeroZoneSize1;
            this.findTargets1.RefineCorners = refineCorners1;
            this.findTargets1.TargetsFound += new Ixvotix.VisionLab.FindTargetsNotifyEvent(this.findTargets1_TargetsFound);
            // 
            // trackTargets1
            // 
            sinkPin7.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin7.ConnectionData")));
            this.trackTargets1.InputPin = sinkPin7;
            this.trackTargets1.Level = 3;
            terminationCriteria2.Epsilon = 0.029999999999999999;
            terminationCriteria2.MaxIteration = 20;
            terminationCriteria2.TerminationTypes = new Ixvotix.VisionLab.TerminationTypes(3);
            this.trackTargets1.TerminationCriteria = terminationCriteria2;
            searchWindowSize2.Height = 10;
            searchWindowSize2.Width = 10;
            this.trackTargets1.WindowSize = searchWindowSize2;
            this.trackTargets1.TargetsTracked += new Ixvotix.VisionLab.TrackTargetsNotifyEvent(this.trackTargets1_TargetsTracked);
            // 
            // imageDisplay1
            // 
            this.imageDisplay1.BackColor = System.Drawing.SystemColors.Control;
            sinkPin3.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin3.ConnectionData")));
            this.imageDisplay1.InputPin = sinkPin3;
            this.imageDisplay1.Location = new System.Drawing.Point(12, 25);
            this.imageDisplay1.Name = "imageDisplay1";
            this.imageDisplay1.Size = new System.Drawing.Size(321, 241);
            this.imageDisplay1.TabIndex = 0;
            this.imageDisplay1.Text = "imageDisplay1";
            this.imageDisplay1.Visible = true;
            // 
            // imageDisplay2
            // 
            this.imageDisplay2.BackColor = System.Drawing.SystemColors.Control;
            sinkPin2.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin2.ConnectionData")));
            this.imageDisplay2.InputPin = sinkPin2;
            this.imageDisplay2.Location = new System.Drawing.Point(339, 25);
            this.imageDisplay2.Name = "imageDisplay2";
            this.imageDisplay2.Size = new System.Drawing.Size(321, 241);
            this.imageDisplay2.TabIndex = 1;
            this.imageDisplay2.Text = "imageDisplay2";
            this.imageDisplay2.Visible = true;
            // 
            // imageDisplay3
            // 
            this.imageDisplay3.BackColor = System.Drawing.SystemColors.Control;
            sinkPin1.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin1.ConnectionData")));
            this.imageDisplay3.InputPin = sinkPin1;
            this.imageDisplay3.Location = new System.Drawing.Point(339, 285);
            this.imageDisplay3.Name = "imageDisplay3";
            this.imageDisplay3.Size = new System.Drawing.Size(321, 241);
            this.imageDisplay3.TabIndex = 2;
            this.imageDisplay3.Text = "imageDisplay3";
            this.imageDisplay3.Visible = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Video :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(336, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Find Targets :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(336, 269);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Track Targets :";
            // 
            // genericFilter1
            // 
            sinkPin8.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin8.ConnectionData")));
            this.genericFilter1.EnablePin = sinkPin8;
            sinkPin9.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sinkPin9.ConnectionData")));
            this.genericFilter1.InputPin = sinkPin9;
            sourcePin4.ConnectionData = ((OpenWire.PinConnections)(resources.GetObject("sourcePin4.ConnectionData")));
            this.genericFilter1.OutputPin = sourcePin4;
            this.genericFilter1.ProcessData += new Ixvotix.VideoLab.VideoProcessDataEvent(this.genericFilter1_ProcessData);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(673, 539);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.imageDisplay3);
            this.Controls.Add(this.imageDisplay2);
            this.Controls.Add(this.imageDisplay1);
            this.Name = "Form1";
            this.Text = "Targets Track Demo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dsVideoPlayer1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.findTargets1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackTargets1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDisplay3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.genericFilter1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ixvotix.VideoLab.DSVideoPlayer dsVideoPlayer1;
        private Ixvotix.VisionLab.FindTargets findTargets1;
        private Ixvotix.VisionLab.TrackTargets trackTargets1;
        private Ixvotix.VideoLab.ImageDisplay imageDisplay1;
        private Ixvotix.VideoLab.ImageDisplay imageDisplay2;
        private Ixvotix.VideoLab.ImageDisplay imageDisplay3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Ixvotix.VideoLab.GenericFilter genericFilter1;
        private System.Windows.Forms.Timer timer1;
    }
}
