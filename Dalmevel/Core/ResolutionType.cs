namespace Dalmevel.Core
{
    /// <summary>Fax quality, as the quality command gives it (1 High, 2 Normal, 3 Draft).</summary>
    public enum ResolutionType : short
    {
        High = 1,
        Normal = 2,
        Draft = 3,
        Fine = High
    }
}
