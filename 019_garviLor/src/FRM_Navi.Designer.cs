namespace garviLor
{
    partial class FRM_Navi : TFRM_BandeU, jaltaVan.IHandles_Buttons
    {
        protected Util.CustomButton m_BUT_Cancel;
        private Util.CustomButton BUT_PointMeasure;
        private Util.CustomButton BUT_Dgm1;
        private Util.CustomButton BUT_Dgm2;
        private Util.CustomButton BUT_LineMeasure;
        private Util.CustomButton BUT_PointOrLineSelect;
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdBaseControl1;
        private System.Windows.Forms.Panel PNL_Drawing;
        private Util.CustomButton BUT_ZoomOut;
        private Util.CustomButton BUT_ZoomIn;
        private System.Windows.Forms.Panel PNL_VertDistance;
        private System.Windows.Forms.Label LBL_VertDistanceLeft;
        private System.Windows.Forms.Label label1;
        private Util.CustomButton BUT_Logging;
        private Util.CustomButton BUT_Simulation_Rotate_Start_Stop;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer TMR_Zyklus;
        private Util.CustomButton BUT_Pan;
        private System.Windows.Forms.Label LBL_H_AktPkt;
        private System.Windows.Forms.Label LBL_R_AktPkt;
        private System.Windows.Forms.Label lblEmpty;
        private Util.CustomButton BUT_LoeffelSpitze;
        private System.Windows.Forms.Panel PNL_HorizDistance;
        private System.Windows.Forms.Label LBL_VertDistanceRight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ChkBox_Tracing;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.ImageList imageList4;
        private Util.CustomButton BUT_DistanceDefine;
        private Util.CustomButton BUT_ChangeSide;
        private Util.CustomButton BUT_Loeffel;
        private Util.CustomButton BUT_2D_3D;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label LBL_Abstand;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label LBL_Höhe;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel_HobA_Max_Normal;
        private Util.CustomButton BUT_Layer;
        private Util.CustomButton BUT_Gewerk;
        private jaltaVan.Cl_obmenoPanel cl_obmenoPanel1;
        private System.Windows.Forms.ImageList imageList5;
        private System.Windows.Forms.Button BUT_ViewTop;
        private System.Windows.Forms.Button BUT_ViewTopForward;
        private System.Windows.Forms.Button BUT_ViewLaengs;
        private System.Windows.Forms.Button BUT_ViewQuer;
        private System.Windows.Forms.ImageList imageList6;
        private System.Windows.Forms.Panel panel5;
        private Util.CustomButton BUT_ObjectInfo;
        private Util.CustomButton BUT_Ebene;
        private Util.CustomButton BUT_Messung;
        private Util.CustomButton BUT_ProvokeCrash;
        private System.Windows.Forms.Label LBL_Z_AktPkt;
        private System.Windows.Forms.Label LBL_Z_Pkt;
        private System.Windows.Forms.Label LBL_H_Pkt;
        private System.Windows.Forms.Label LBL_R_Pkt;
        private System.Windows.Forms.Label LBL_Symbol_auswählen;
        private Util.CustomButton BUT_Assistenten;
        private Util.CustomButton BUT_ExportPlan;
        private System.Windows.Forms.Label LBL_Ist;
        private System.Windows.Forms.Label LBL_Soll;
        private Util.CustomButton BUT_Simulation_Stop_Start;
        private System.Windows.Forms.TextBox TxtBox_Genauigkeit;
        private Util.CustomButton BUT_Center;
        private System.Windows.Forms.ImageList imageList7;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Util.CustomButton BUT_Schraffur;
        private jaltaVan.Sources.PointLineInfo pointLineInfo1;
        private Util.CustomButton BUT_Prahm;
        private System.Windows.Forms.Label LBL_Pegel;
        private System.Windows.Forms.Panel PNL_Pegel;
        private System.Windows.Forms.Panel PNL_V_Green;
        private System.Windows.Forms.Label LBL_V_Mid;
        private System.Windows.Forms.Panel PNL_H_Green;
        private System.Windows.Forms.Panel PNL_H_Mid;
        private System.Windows.Forms.ImageList imageList8;
        private Util.CustomButton BUT_MarkTouched;
        private System.Windows.Forms.Button BUT_View3D;
        private Util.CustomButton BUT_ProvokeCrash2;
        private System.Windows.Forms.ImageList imageList9;
        private System.Windows.Forms.Button BUT_Neigung;
        private System.Windows.Forms.ImageList imageList10;
        private System.Windows.Forms.Button BUT_Split;
        private System.Windows.Forms.PictureBox pictureBoxWSA;
        private System.Windows.Forms.ImageList imageList11;
        private System.Windows.Forms.Label LBL_BarRight;
        private System.Windows.Forms.ImageList imageList12;
        private System.Windows.Forms.Label LBL_WSA;
        private System.Windows.Forms.PictureBox pbWavingHand;
        private Util.CircularProgressBar circularProgressBar1;
        private System.Windows.Forms.Panel PNL_Copilot_ValueCheck;
        private System.Windows.Forms.Label LBL_dHvalue;
        private System.Windows.Forms.Label LBL_AlphaValue;
        private System.Windows.Forms.Label LBL_dLotValue;
        private System.Windows.Forms.Button BUT_Copilot_Allow;
        private System.Windows.Forms.Label LBL_dH;
        private System.Windows.Forms.Label LBL_Alpha;
        private System.Windows.Forms.Label LBL_dLot;
        private Util.CustomButton BUT_DistanceBeepHeight;
        private System.Windows.Forms.Panel panel_HobA_Min;
        private System.Windows.Forms.Panel panel_HobA_Max_Auswahl;

        internal aldenor.DGM.CL_aldenorDGM_App m_clDgmApp;
        private static System.Drawing.Size drawingSizeNormal;
        private GalvoNix.CL_Löffel m_LöffelConfig;
        private GalvoNix.CL_Shield m_SchildConfig;
        private System.Drawing.Size m_currSize;
        private System.Windows.Forms.FormWindowState m_curr_windowState;
        private aldenor.GEO.Point3D m_clPoint;
        private static obmeno.PaL.CL_obmenoLine tempLine;
        private static System.Windows.Forms.Timer m_timerPollGenauigkeit;
        private garviLor.Sources.Assistenten.Schuettlage schuettlage;
        private VectorDraw.Professional.vdObjects.vdHandle m_UmringHandle;

        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
