using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using aldenor.GEO;
using aldenor.Language;
using OBMENO_VerdichtungsProtokoll;
using obmeno.LizenzServer.View;
using SELNOZO;
using VectorDraw.Professional.vdObjects;
using Xunit;

namespace Parts.Tests
{
    public class SelnozoTests
    {
        // CAN ids of the compactor frames (8 characters each)
        private const string Frq = "00000974", Direction = "00000977", Data = "00000961", Soll = "00000983", GeoAV = "00000984";

        /// <summary>One pass as the compactor sends it: target load 5000, AV geometry 1200/800, backwards,
        /// 45 Hz at load 5000, 18 data frames with the end-of-compaction bits, then frequency and load drop to 0.</summary>
        private static string Pass()
        {
            string s = CompactorStandIn.Line(Soll, "8813000000000000") + CompactorStandIn.Line(GeoAV, "B004200300000000")
                     + CompactorStandIn.Line(Direction, "0001000000000000") + CompactorStandIn.Line(Frq, "0000000088132D00");
            for (int i = 0; i < 18; i++) s += CompactorStandIn.Line(Data, "0008000800080080");
            // The closing frequency frame of zeros ends the pass. The main test waits for that
            // end.
            return s + CompactorStandIn.Line(Frq, "0000000000000000");
        }

        [Fact]
        public void Pass_FromCompactor_IsParsedEvaluatedAndNotRecordedWithoutLicence()
        {
            string dir = LizenzStandIn.FreshFolder();
            CompactorStandIn compactor = new CompactorStandIn(Pass());
            // the setting (userConfig.xml) points AVA at the stand-in on 127.0.0.1
            Directory.CreateDirectory("c:/obmeno-pilot-data/OBMENO-AVA");
            File.WriteAllText("c:/obmeno-pilot-data/OBMENO-AVA/userConfig.xml",
                "<TCPSettings><UseThisIP>true</UseThisIP><IP>127.0.0.1</IP><Port>" + compactor.Port + "</Port><Log>true</Log></TCPSettings>");
            Protokoll.DataRoot = dir;
            // Reset to 0, so the 5000 asserted below can only come from the parsed target-load
            // frame.
            SELNOZO.Control.sollAuflast = 0;

            double[] asked = null;
            ManualResetEvent positionAsked = new ManualResetEvent(false);
            bool licenceRefused = false;
            // A background thread, so it cannot keep the process alive if the pass end never
            // comes. It polls every 100 ms until the position is asked. The forms are copied to an
            // array because closing one changes Application.OpenForms, and Close runs through
            // Invoke on the dialog's own thread.
            Thread closer = new Thread(() =>
            {
                // closes the licence dialog the refused check shows
                while (!positionAsked.WaitOne(100))
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f is LizenzDialog_View) { licenceRefused = true; f.Invoke((MethodInvoker)f.Close); }
            }) { IsBackground = true };
            closer.Start();

            AVA ava = new AVA();
            // Records the two geometry arguments, signals the waiting test and returns a fixed
            // local position (10, 20, 1).
            ava.GetPostion += (k1, k2, gtri, gtrj, rot) => { asked = new[] { gtri, gtrj }; positionAsked.Set(); return new sPosInfo { local = new sLocal { X = 10, Y = 20, Z = 1 } }; };
            ava.Init("Site", "Craft", new vdDocument(), eAldenorLanguage.eGerman);
            ava.Start("Walze", "127.0.0.1", compactor.Port, 0.5, 0.6, 0.3, "AV1");
            try
            {
                Assert.True(positionAsked.WaitOne(20000), "no pass end reached");
                // The 1200 arrives with a minus sign and the 800 without one.
                Assert.Equal(new[] { -1200.0, 800.0 }, asked);      // AV geometry parsed from the frames
                Assert.True(licenceRefused);
                Assert.Empty(SELNOZO.Control.VpProtocol.Daten.Vorgaenge);  // nothing recorded without licence
                Assert.Equal(5000, SELNOZO.Control.sollAuflast);
            }
            finally
            {
                ava.StopProtokoll();
                compactor.Stop();
            }
        }

        [Fact]
        public void Frame_SplitAcrossTwoReads_IsParsedWhole()
        {
            SELNOZO.Control.sollAuflast = 0;
            // Port 0 and no Start: only the read callback is used, fed by hand.
            Connection connection = new Connection("127.0.0.1", 0);
            // the target-load frame arrives in two TCP reads, cut inside the line
            byte[] frame = System.Text.Encoding.ASCII.GetBytes(CompactorStandIn.Line(Soll, "8813000000000000"));
            // The first 12 characters alone are not a whole line, so the callback has to keep them
            // until the rest arrives.
            connection.TcpReadCallback(frame.Take(12).ToArray(), 12);
            connection.TcpReadCallback(frame.Skip(12).ToArray(), frame.Length - 12);
            Assert.Equal(5000, SELNOZO.Control.sollAuflast);
        }

        [Fact]
        public void Frame_WithNegativeValues_DecodesThemByTheirOwnSignBit()
        {
            // low byte first: 04B0 = 1200, FC18 = -1000 (as a magnitude, the callers set the sign), 0x0064 = 100
            byte[] frame = System.Text.Encoding.ASCII.GetBytes("B00418FC18FC6400");
            Parse parse = new Parse();
            // Offsets count ASCII characters, two per byte, so 0, 4 and 12 start the first, third
            // and seventh byte.
            Assert.Equal(1200, parse.get2ByteUnsigned(frame, 0));
            Assert.Equal(1000, parse.get2ByteUnsigned(frame, 4));
            Assert.Equal(1000.0, parse.getLoad(frame));
            Assert.Equal(100, parse.get2ByteUnsigned(frame, 12));
        }

        private static Evaluation Pass(int direction, int frq, double load, bool end)
        {
            // Target load 5000, the value the loads below are measured against.
            SELNOZO.Control.sollAuflast = 5000;
            Evaluation e = new Evaluation { Direction = direction, End_of_compaction = end };
            e.Init(load, frq);
            // evaluate returns the rating, and the test stores it on the object.
            e.Rating = e.evaluate();
            return e;
        }

        [Fact]
        public void Evaluate_FullLoadBackwardsAt45Hz_RatesFullBackwards()
        {
            // Direction 1 is read as backwards (rueck). Full load 5000 at 45 Hz rates 100.
            Evaluation e = Pass(1, 45, 5000, true);
            Assert.Equal(100, e.Rating);
            Assert.Equal(Protokoll.Mode.rueck, e.mod);
        }

        [Fact]
        public void Evaluate_PartialLoad_RatesHalfEvenAtHighFrequency()
        {
            // 4500 of 5000 rates 50, even though 40 Hz is the frequency that rates 100 at full
            // load in the record test.
            Assert.Equal(50, Pass(0, 40, 4500, true).Rating);
        }

        [Fact]
        public void Evaluate_BeforeEndOfCompaction_RatesNothing()
        {
            // With End_of_compaction false, the rating is 0 even at full load.
            Assert.Equal(0, Pass(0, 40, 5000, false).Rating);
        }

        [Fact]
        public void Record_BehindTheLicenceCheck_WritesPassAndPointToTheSiteProtocol()
        {
            string dir = LizenzStandIn.FreshFolder();
            Protokoll.DataRoot = dir;
            // Direction 0, 40 Hz and full load give rating 100 and mode vor.
            Evaluation e = Pass(0, 40, 5000, true);
            // the calls SendToVdp makes once the licence is valid
            Protokoll p = new Protokoll("Site", "Craft", new vdDocument(), true, false, "de-De");
            // One Vorgang with the global target load, then its point with the rating.
            p.Vorgang("SN-1", "Walze", SELNOZO.Control.sollAuflast, 0.6, 0.5, 0.3, 0, 0);
            p.AddPunkt(e.Load, e.End_of_compaction, e.Frq, e.mod, DateTime.Now, new Point3D(10, 20, 1), 90, null, e.Rating);

            // A second Protokoll on the same DataRoot, without a document, reads what the first
            // one wrote, so the checks go through the stored protocol.
            Protokoll again = new Protokoll("Site", "Craft", null, true, false, "de-De");
            // Single fails if the pass or the point was written twice.
            Protokoll.Punkt punkt = again.Daten.Vorgaenge.Single().Punkte.Single();
            Assert.Equal(100, punkt.Bewertung);
            Assert.Equal(Protokoll.Mode.vor, punkt.Modus);
        }
    }
}
