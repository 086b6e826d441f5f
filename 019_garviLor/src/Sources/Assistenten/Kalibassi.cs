/*
 * Runs a calibration form and relays its events to the host through delegate properties. The
 * constructor first demands a login. On cancel it returns without creating the form, leaving every
 * field unset, which Close tolerates. Otherwise the form's events are wired to private handlers.
 * These hide the form while a point is picked, track the step in StateKalibassi, and pass
 * coefficient, reset and bucket-tip events straight on. KBExit and KbCancel both unhook all
 * handlers, close and drop the form, and repeat the PointOrLineSelect call when a selection is
 * flagged active.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

using aldenor.VDRAW;




using EvviVel;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

using log4net;
using ObviZa;
using GalvoNix;
using log4net.Plugin;

namespace garviLor.Sources.Assistenten
{
    public class Kalibassi
    {
        #region Delegates

        /// <summary>
        /// Most of these are invoked with ?., but SetPoint and ActivateBUT_PointOrLineSelect are
        /// called directly and must be set before a point is taken from the list.
        /// </summary>
        public PointOrLineSelectDelegate                PointOrLineSelect { get; set; }
        public ChangeBucketTipLocationDelegate          ChangeBucketTipLocation { get; set; }
        public PolyCoefficientsSavedDelegate            PolyCoefficientsSaved { get; set; }
        public PolyCoefficientsResetDelegate            PolyCoefficientsReset { get; set; }
        public SetPointDelegate                         SetPoint { get; set; }
        public ActivateBUT_PointOrLineSelectDelegate    ActivateBUT_PointOrLineSelect { get; set; }
        public KBPointDefineDelegate                    KBPointDefine { get; set; }
        #endregion

        /// <summary>
        /// The state becomes referencePointStart when a reference point pick begins, and
        /// referencePointEnd once a point is taken from the list.
        /// </summary>
        public eStateKalibassi StateKalibassi { get; set; }
        private FRM_Kalibassi frm_Kalibassi;
        public FRM_Kalibassi FormKalibassi { get { return frm_Kalibassi; } set { frm_Kalibassi = value; } }
        private OBMENO_Transformation.eLocType m_locMode;
        public bool PointOrLineSelectActive { get; set; }

        private obmeno.PaL.CL_obmenoPointsAndLines m_allPointsAndLines = null;
        private obmeno.PaL.CL_obmenoFixAndStakeOutPoints m_allFixAndStakeOutPoints = null;

        public Kalibassi(string bagger, string language, OBMENO_Transformation.eLocType locMode, obmeno.PaL.CL_obmenoPointsAndLines allPointsAndLines, obmeno.PaL.CL_obmenoFixAndStakeOutPoints allFixAndStakeOutPoints)
        {
            zendeNia.Login.FormLogin loginForm = new zendeNia.Login.FormLogin(true);
            // Cancelling the login leaves frm_Kalibassi null and m_locMode and the point
            // collections unassigned.
            if (loginForm.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;
            frm_Kalibassi = new FRM_Kalibassi(bagger, language);
            frm_Kalibassi.PointDefineStart += new PointDefineStartEventHandler(KBPointDefineStart);
            frm_Kalibassi.ReferencePointDefineStart += new ReferencePointDefineStartEventHandler(KBReferencePointDefineStart);
            frm_Kalibassi.ReferencePointFromListDefineStart += new ReferencePointFromListDefineStartEventHandler(KBReferencePointFromListDefineStart);
            frm_Kalibassi.PolyCoefficientsSaved += new PolyCoefficientsSavedEventHandler(KBPolyCoefficientsSaved);
            frm_Kalibassi.ChangeBucketTipLocation += new ChangeBucketTipLocationEventHandler(KBChangeBucketTipLocation);
            frm_Kalibassi.KbExit += new KbExitEventHandler(KBExit);
            frm_Kalibassi.KbCancel += new KbCancelEventHandler(KbCancel);
            frm_Kalibassi.ResetAndStartNew += new ResetAndStartNewEventHandler(KBresetAndStartNew);
            // CheckPreviousCalibration runs after all handlers are attached, so any event it
            // raises is already forwarded. It runs before m_locMode and the point collections are
            // assigned.
            frm_Kalibassi.CheckPreviousCalibration();
            m_locMode = locMode;
            m_allPointsAndLines = allPointsAndLines;
            m_allFixAndStakeOutPoints = allFixAndStakeOutPoints;
        }

        private void KBPointDefineStart(string id)
        {
            // The host is told which id to define before the form hides.
            KBPointDefine?.Invoke(id);
            frm_Kalibassi.Hide();
        }

        private void KBReferencePointDefineStart()
        {
            frm_Kalibassi.Hide();
            StateKalibassi = eStateKalibassi.referencePointStart;
            // The sender and arguments carry no data here.
            PointOrLineSelect?.Invoke(new object(), new EventArgs());
        }

        private void KBReferencePointFromListDefineStart()
        {
            // previousState is kept so that a cancelled list pick can undo the state change.
            eStateKalibassi previousState = StateKalibassi;
            frm_Kalibassi.Hide();
            StateKalibassi = eStateKalibassi.referencePointStart;

            // Modal point list; the form stays hidden until a point is chosen. If the dialog is
            // cancelled or nothing is selected, the previous state is restored and the form is
            // shown again.
            OBMENO_PointList.OBMENO_Dialog_Punktliste pl = new OBMENO_PointList.OBMENO_Dialog_Punktliste(m_allPointsAndLines, m_allFixAndStakeOutPoints, "Navi");
            bool? ret = pl.ShowDialog();
            if ((bool)ret && pl.SelectedPoint != null)
            {
                // The second argument is false for a point whose code is Reference or StakeOut and
                // true for any other code; for example, a StakeOut point yields false.
                SetPoint.Invoke(pl.SelectedPoint, pl.SelectedPoint.Attributes.Code == "Reference" ? false : pl.SelectedPoint.Attributes.Code == "StakeOut" ? false : true);
                frm_Kalibassi.SetReferencePoint(pl.SelectedPoint.obmenoPoint.X, pl.SelectedPoint.obmenoPoint.Y, pl.SelectedPoint.obmenoPoint.Z);
                frm_Kalibassi.Show();
                frm_Kalibassi.BringToFront();
                // TopMost keeps the form above the host once it is shown again.
                frm_Kalibassi.TopMost = true;
                ActivateBUT_PointOrLineSelect.Invoke();
                StateKalibassi = eStateKalibassi.referencePointEnd;
            }
            else
            {
                StateKalibassi = previousState;
                frm_Kalibassi.Show();
                frm_Kalibassi.BringToFront();
            }
        }

        private void KBPolyCoefficientsSaved()
        {
            PolyCoefficientsSaved?.Invoke();
        }

        private void KBresetAndStartNew()
        {
            PolyCoefficientsReset?.Invoke();

        }

        private void KBExit()
        {
            // New delegate instances still remove the earlier ones, because delegate equality
            // compares target and method.
            frm_Kalibassi.PointDefineStart -= new PointDefineStartEventHandler(KBPointDefineStart);
            frm_Kalibassi.ReferencePointDefineStart -= new ReferencePointDefineStartEventHandler(KBReferencePointDefineStart);
            frm_Kalibassi.ReferencePointFromListDefineStart -= new ReferencePointFromListDefineStartEventHandler(KBReferencePointFromListDefineStart);
            frm_Kalibassi.PolyCoefficientsSaved -= new PolyCoefficientsSavedEventHandler(KBPolyCoefficientsSaved);
            frm_Kalibassi.ChangeBucketTipLocation -= new ChangeBucketTipLocationEventHandler(KBChangeBucketTipLocation);
            frm_Kalibassi.KbCancel -= new KbCancelEventHandler(KbCancel);
            frm_Kalibassi.ResetAndStartNew -= new ResetAndStartNewEventHandler(KBresetAndStartNew);
            frm_Kalibassi.KbExit -= new KbExitEventHandler(KBExit);

            frm_Kalibassi.Close();
            frm_Kalibassi = null;

            // When a selection is flagged active, PointOrLineSelect is called again, just as when
            // a reference point pick began.
            if (PointOrLineSelectActive)
                PointOrLineSelect?.Invoke(new object(), new EventArgs());
        }

        private void KbCancel()
        {
            // This is the same cleanup as KBExit; the two differ only in which form event triggers
            // them.
            frm_Kalibassi.PointDefineStart -= new PointDefineStartEventHandler(KBPointDefineStart);
            frm_Kalibassi.ReferencePointDefineStart -= new ReferencePointDefineStartEventHandler(KBReferencePointDefineStart);
            frm_Kalibassi.ReferencePointFromListDefineStart -= new ReferencePointFromListDefineStartEventHandler(KBReferencePointFromListDefineStart);
            frm_Kalibassi.PolyCoefficientsSaved -= new PolyCoefficientsSavedEventHandler(KBPolyCoefficientsSaved);
            frm_Kalibassi.ChangeBucketTipLocation -= new ChangeBucketTipLocationEventHandler(KBChangeBucketTipLocation);
            frm_Kalibassi.KbExit -= new KbExitEventHandler(KBExit);
            frm_Kalibassi.KbCancel -= new KbCancelEventHandler(KbCancel);
            frm_Kalibassi.ResetAndStartNew -= new ResetAndStartNewEventHandler(KBresetAndStartNew);

            frm_Kalibassi.Close();
            frm_Kalibassi = null;
            if (PointOrLineSelectActive)
                PointOrLineSelect?.Invoke(new object(), new EventArgs());
        }


        private void KBChangeBucketTipLocation(eBucketTipLocation btl)
        {
            ChangeBucketTipLocation?.Invoke(btl);
        }

        public void Close()
        {
            // The null check covers a cancelled login and a form already dropped by KBExit or
            // KbCancel. Unlike those methods, this one leaves the handlers attached and does not
            // clear the field.
            if (frm_Kalibassi != null)
                frm_Kalibassi.Close();
        }
    }
}
