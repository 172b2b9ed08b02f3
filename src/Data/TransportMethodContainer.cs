/*
 * Wraps a TransportMethods value so it can be displayed by its localized resource description.
 * Five shared instances cover the handled methods: Parse maps a value onto the matching instance,
 * and ToString looks up the text for whatever Method holds. The two switches list the same five
 * cases, so a method added to one must be added to the other and given a resource.
 */
using System;
using CameraEngine.Data;
namespace VirtualCamera.Data
{
    public class TransportMethodContainer
    {
        /// <summary>
        /// Shared instances handed out by Parse; callers get the same object for the same method,
        /// so setting Method on one changes it for all of them.
        /// </summary>
        public static readonly TransportMethodContainer HTTP = new TransportMethodContainer(TransportMethods.HTTP);
        public static readonly TransportMethodContainer MulticastRTP = new TransportMethodContainer(TransportMethods.MulticastRTP);
        public static readonly TransportMethodContainer RTPoverRTSP = new TransportMethodContainer(TransportMethods.RTPoverRTSP);
        public static readonly TransportMethodContainer RTPoverRTSPoverHTTP = new TransportMethodContainer(TransportMethods.RTPoverRTSPoverHTTP);
        public static readonly TransportMethodContainer UnicastRTP = new TransportMethodContainer(TransportMethods.UnicastRTP);

        #region  *** Fields ***

        private TransportMethods myTransportMethod;

        #endregion

        #region *** Properties ***

        /// <summary>
        /// Transport method
        /// </summary>
        public TransportMethods Method
        {
            get { return myTransportMethod; }
            set { myTransportMethod = value; }
        }

        #endregion

        #region  *** Constructors ***

        /// <summary>
        /// Accepts any TransportMethods value; only the five listed ones can later be converted to
        /// text without an exception.
        /// </summary>
        public TransportMethodContainer(TransportMethods theMethod)
        {
            myTransportMethod = theMethod;
        }
        #endregion

        public override string ToString()
        {
            switch (Method)
            {
                case TransportMethods.HTTP:
                    return Properties.Resources.TransportMethodContainer_DescriptionHTTP;
                case TransportMethods.MulticastRTP:
                    return Properties.Resources.TransportMethodContainer_DescriptionMulticastRTP;
                case TransportMethods.RTPoverRTSP:
                    return Properties.Resources.TransportMethodContainer_DescriptionRTPoverRTSP;
                case TransportMethods.RTPoverRTSPoverHTTP:
                    return Properties.Resources.TransportMethodContainer_DescriptionRTPoverRTSPoverHTTP;
                case TransportMethods.UnicastRTP:
                    return Properties.Resources.TransportMethodContainer_DescriptionUnicastRTP;
                default:
                    // Reached when Method holds a value outside the five cases, which Parse never
                    // returns but the constructor and setter allow.
                    throw new Exception("Unexpected state");
            }
        }

        public static TransportMethodContainer Parse(TransportMethods theMethod)
        {
            switch (theMethod)
            {
                case TransportMethods.HTTP:
                    return TransportMethodContainer.HTTP;
                case TransportMethods.MulticastRTP:
                    return TransportMethodContainer.MulticastRTP;
                case TransportMethods.RTPoverRTSP:
                    return TransportMethodContainer.RTPoverRTSP;
                case TransportMethods.RTPoverRTSPoverHTTP:
                    return TransportMethodContainer.RTPoverRTSPoverHTTP;
                case TransportMethods.UnicastRTP:
                    return TransportMethodContainer.UnicastRTP;
                default:
                    // Any value outside the five cases is rejected rather than wrapped in a new
                    // container.
                    throw new Exception("Unexpected state");
            }
        }
    }
}
