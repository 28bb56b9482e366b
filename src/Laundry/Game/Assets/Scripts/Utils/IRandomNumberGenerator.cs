/*
 * Random draws: a float or an int within a range, or Value.
 */
namespace Game
{
    public interface IRandomNumberGenerator
    {
        float Range(float min, float max);

        int Range(int min, int max);

        float Value { get; }
    }
}
