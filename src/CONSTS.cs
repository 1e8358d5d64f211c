/*
 * Holds numeric scale factors as compile-time constants, whose values get copied into every
 * calling assembly at build time.
 */
namespace PelvaFen
{
    public static class CONSTS
    {
        public const double L_BORDER_SCALE = 4;
        public const double TEXT_BORDER = 0.25;
        public const double FONT_SCALE = 1.35;
        public const double POINT_TO_SCREEN_SCALE = 3.82;
        public const double universal_PointToPrintMilimeter = 3.7795275593333;
    }
}
