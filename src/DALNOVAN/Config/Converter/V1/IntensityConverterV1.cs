using System;

namespace DALNOVAN.Config.Converter.V1
{
    /// <summary>
    /// V1 boards have no intensity mode per display field: there are no intensity values to read
    /// and none to write.
    /// </summary>
    class IntensityConverterV1 : SysNumDispConverterV1
    {
        public void ToIntensity(out IntensityValue[] values)
        {
            if (_adminParams == null)
                throw new ArgumentNullException("_adminParams");

            values = null;
        }
    }
}
