/*
 * Maps progress within one firmware phase onto a shared 0–100 scale by giving each phase a fixed
 * band and scaling into it.
 */
namespace CyraTro.Core
{
    public class ProgressReportClass
    {
        public int Percentage;
        public ProgressTypes type;

        public int CalculateRelativePercentage(int maxValue, int currentValue)
        {
            float scale;
            int offset, percentToUse;

            if (type == ProgressTypes.FW_ERASE)
            {
                offset = 0;
                percentToUse = (int)(0.2 * 100);
            }
            else if (type == ProgressTypes.FW_WRITE)
            {
                offset = (int)(0.2 * 100);
                percentToUse = (int)(0.3 * 100);
            }
            else if (type == ProgressTypes.FW_READ)
            {
                offset = (int)(0.5 * 100);
                percentToUse = (int)(0.3 * 100);
            }
            else
            {
                // Any other type, FW_VERIFICATION included, takes the last band.
                offset = (int)(0.8 * 100);
                percentToUse = (int)(0.2 * 100);
            }

            // Example: FW_WRITE with maxValue 200 and currentValue 100 gives a scale of 0.15, so
            // 15 plus the offset of 20 makes 35; maxValue must be non-zero.
            scale = ((float)percentToUse) / maxValue;
            int value = (int)((currentValue * scale) + offset);
            Percentage = value;
            return value;
        }
    }
}
