/*
 * Three-way vertical anchor; default(VerticalAnchor) is Top, its first member.
 */
namespace Game {
    public enum VerticalAnchor {
        Top, Middle, Bottom
    }
}
