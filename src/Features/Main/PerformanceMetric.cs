/*
 * Selects whether race or qualifying performance figures are in use.
 */
namespace ArgEditor.Features.Main
{
    public enum PerformanceMetric { Race = 0, Qualifying = 1 }
}
