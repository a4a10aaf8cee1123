/*
 * Enumerates three named date-time ranges with explicit values 0, 1 and 2.
 */
namespace Microsoft.Windows.Controls {
    public enum DateTimeRange {
        SmallDateTime = 0,
        DateTime = 1,
        DateTime2 = 2
    }
}
