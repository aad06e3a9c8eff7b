/*
 * Three integer codes, 0 to 2, naming how text size is scaled.
 */
namespace AeccSurveyX
{
    public class TextSizeType
    {
        public const int DrawingScale = 0;
        public const int FixedScale = 1;
        public const int RelativeToScreen = 2;
    }
}
