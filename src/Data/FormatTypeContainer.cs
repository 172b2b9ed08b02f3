/*
 * Wraps a FormatTypes value so it can be shown by its localized resource description, for example
 * as an item in a list. Three shared instances cover the handled values: Parse maps a value onto
 * one of them, and ToString picks the resource text. Both switch over the same three cases and
 * throw for any other value.
 */
using System;
using CameraEngine.Data;
namespace VirtualCamera.Data
{
    public class FormatTypeContainer
    {
        /// <summary>
        /// Parse returns these shared objects, so a change to Type through one of them is seen by
        /// every holder.
        /// </summary>
        public static readonly FormatTypeContainer MJPEG = new FormatTypeContainer(FormatTypes.MJPEG);
        public static readonly FormatTypeContainer MPEG4 = new FormatTypeContainer(FormatTypes.MPEG4);
        public static readonly FormatTypeContainer H264 = new FormatTypeContainer(FormatTypes.H264);

        #region  *** Fields ***

        private FormatTypes myFormatType;

        #endregion

        #region *** Properties ***

        /// <summary>
        /// Format Type
        /// </summary>
        public FormatTypes Type
        {
            get { return myFormatType; }
            set { myFormatType = value; }
        }

        #endregion

        #region  *** Constructors ***

        public FormatTypeContainer(FormatTypes theFormatType)
        {
            myFormatType = theFormatType;
        }
        #endregion

        public override string ToString()
        {
            switch (Type)
            {
                case FormatTypes.MJPEG:
                    return Properties.Resources.FormatTypeContainer_DescriptionMJPEG;
                case FormatTypes.MPEG4:
                    return Properties.Resources.FormatTypeContainer_DescriptionMPEG4;
                case FormatTypes.H264:
                    return Properties.Resources.FormatTypeContainer_DescriptionH264;
                default:
                    // A container built directly with any other FormatTypes value throws here as
                    // soon as it is displayed.
                    throw new Exception("Unexpected state");
            }
        }

        public static FormatTypeContainer Parse(FormatTypes theFormatType)
        {
            switch (theFormatType)
            {
                case FormatTypes.MJPEG:
                    return FormatTypeContainer.MJPEG;
                case FormatTypes.MPEG4:
                    return FormatTypeContainer.MPEG4;
                case FormatTypes.H264:
                    return FormatTypeContainer.H264;
                default:
                    throw new Exception("Unexpected state");
            }
        }

    }
}
