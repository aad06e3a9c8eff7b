/*
 * Names glyph shapes as the numeric codes 0 to 23: plain circle, square and triangle marks, and
 * their cross, dot, tick, X or solid variants. The sealed class holds only constants, so callers
 * store and pass the shapes as plain numbers.
 */
namespace AeccSurveyX
{
    public sealed class GlyphType
    {
        /// <summary>
        /// The codes follow the alphabetical order of the names, so inserting a shape in that order
        /// would renumber every later constant.
        /// </summary>
        public const uint Circle = 0;
        public const uint Circle_Cross = 1;
        public const uint Circle_Dot = 2;
        public const int Circle_Solid = 3;
        public const uint Circle_Tick = 4;
        public const uint Circle_X = 5;
        public const uint Cross = 6;
        public const uint Dot = 7;
        public const uint Square = 8;
        public const uint Square_Circle = 9;
        public const uint Square_Circle_Cross = 10;
        public const uint Square_Circle_Dot = 11;
        public const uint Square_Circle_Tick = 12;
        public const uint Square_Circle_X = 13;
        public const uint Square_Cross = 14;
        public const uint Square_Dot = 15;
        public const uint Square_Solid = 16;
        public const uint Square_Tick = 17;
        public const uint Square_X = 18;
        public const uint Tick = 19;
        public const uint Triangle = 20;
        public const uint Triangle_Dot = 21;
        public const uint Triangle_Solid = 22;
        public const uint X = 23;
    }
}
