/*
 * Internal heap ordering contract with a separate identity test besides the lesser-than
 * comparison.
 */
namespace JalnoRix.Utils {
    interface BinaryHeapComparator<T> {
        bool LesserThan(T a, T b);
        bool IsSameInstance(T a, T b);
    }
}
