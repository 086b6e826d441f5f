/*
 * Operations the application uses to push data to the timer service, implemented by Core.
 * ChannelConnect must run before the others, and checkNoClient reports whether connecting failed.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Navi40CoreInterfaces
{
    public interface ICoreWpf
    {
        void ChannelConnect();

        void MachineBucketNamePath(string maName, string maPath, string buName, string buPath);

        void ListDoubleFromNavi(List<double> listDouble);
        void Tracing(string msg);
        void GetBaustelleGewerk(string BaustellePath, string GewerkPath, string BaustelleName, string GewerkName);

        bool checkNoClient();

        void RoverPointFromNavi(List<double> ListActualPoint, List<double> ListGpsPoint);

        void RoverInfo(bool yesNo);

        void ValuesGnssLongLatAlt(List<double> listLongLatAlt);
    }
}
