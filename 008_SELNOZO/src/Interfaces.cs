/*
 * Declares the position types and callback signatures shared across the namespace, and an
 * interface for a component that is set up with a drawing document and language, started with a
 * type, network endpoint and dimensions, adjusted, shown or hidden, stopped, and asked for
 * positions. The three position delegates share one shape: five doubles go in, and an sPosInfo
 * carrying a time, a WGS84 point, a local point and a direction comes out.
 */
#define GSTR_GSTI
using System;

namespace SELNOZO
{
    public delegate sPosInfo ConnectionGetPostionDelegate(double _k1, double _k2, double _gtri, double _gtrj, double _rotation);

    public delegate sPosInfo GetPostionEventHandler(double k1, double k2, double gtri, double gtrj, double rotation);

    interface Interfaces
    {
        void Init(string baustelle, string gewerk, VectorDraw.Professional.vdObjects.vdDocument doc, aldenor.Language.eAldenorLanguage lang);
        void Start(string compactorType, string ip, int port, double width, double laenge, double schuettlage, string machine);

        void StopProtokoll();

        void Change(double width, double laenge, double schuettlage, string machine);

        void Visualize(bool show);

        /// <summary>
        /// A position can be requested directly, through the GetPostion event or by
        /// ProvokeGetPostion, and all three take the same five values.
        /// </summary>
        sPosInfo OnGetPostion(double k1, double k2, double gtri, double gtrj, double rotation);
        event GetPostionEventHandler GetPostion;

        void ProvokeGetPostion(double k1, double k2, double gtri, double gtrj, double rotation);
    }

    public delegate sPosInfo ParseGetPostionDelegate(double _k1, double _k2, double _gtri, double _gtrj, double _rotation);

    public delegate bool ResultProcess_delegate(byte[] buffer, int buflen);

    public struct sLocal
    {
        public double X;
        public double Y;
        public double Z;
    }

    public struct sPosInfo
    {
        public DateTime dt;
        public sWGS84 wgs84;
        public sLocal local;
        public double direction;
    }

    /// <summary>
    /// This type exists in both SELNOZO and the Parse class; a name written inside Parse refers to
    /// the nested one, so the two are separate types.
    /// </summary>
    public struct sWGS84
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }
}
