namespace Calmebex.PosUI.Promo
{
    internal delegate T Match<I, T>(I i);
}
