/*
 * Three horizontal anchor choices: left edge, center or right edge.
 */
namespace Game {
    public enum HorizontalAnchor {
        Left, Center, Right
    }
}
