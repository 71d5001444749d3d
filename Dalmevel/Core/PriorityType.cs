namespace Dalmevel.Core
{
    /// <summary>Fax priority, as the priority command gives it (1 background, 2 normal, 3 urgent).</summary>
    public enum PriorityType : short
    {
        Background = 1,
        Normal = 2,
        Urgent = 3,
        Medium = Normal
    }
}
