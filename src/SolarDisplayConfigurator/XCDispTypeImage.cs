/*
 * Pairs a display image with its XCDispType and an Enabled flag; the image and type are fixed at
 * construction, and only Enabled can change afterwards.
 */
using System;
using System.Drawing;

namespace SolarDisplayConfigurator
{
    class XCDispTypeImage
    {
        //-------------------- Properties -----------------
        //
        #region Properties
        public bool Enabled { get; set; }
        public Image DispImage { get; private set; }
        public XCDispType DispType { get; private set; }        
        #endregion

        //-------------------- Constructors -----------------
        //
        #region Constructors
        public XCDispTypeImage(Image dispImage, XCDispType dispType)
        {
            // A null image is rejected, so DispImage is never null; new instances start enabled.
            if (dispImage == null) { throw new ArgumentNullException("dispImage"); }

            Enabled = true;

            DispImage = dispImage;
            DispType = dispType;
        }
        #endregion
    }
}
