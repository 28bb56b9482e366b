/*
 * Controls how a staff token looks on the board. Color tints mark the enabled, disabled, selected
 * and terrorized states, a scale change marks highlighting, and the token can also play animations
 * and face left or right. Tints go to the main sprite, highlight scale goes to the token's own
 * transform, and facing flips the sprite's transform, so the three kinds of change do not
 * overwrite each other.
 */
using UnityEngine;


using Common;

namespace Game {
    public class StaffTokenAvatar : MonoBehaviour {

        [SerializeField]
        private Collider2D interactionCollider;

        [SerializeField]
        private tk2dBaseSprite mainSprite;

        [SerializeField]
        private tk2dSpriteAnimator animator;

        private Transform selfTransform;
        private Transform spriteTransform;
    
        [SerializeField]
        private Vector3 highlightedScale = new Vector3(1.25f, 1.25f, 1.25f);

        [SerializeField]
        private Color normalColor = ColorUtils.WHITE;

        [SerializeField]
        private Color selectedColor = ColorUtils.WHITE;

        [SerializeField]
        private Color disabledColor = new Color(0.6f, 0.6f, 0.6f, 1f);

        /// <summary>
        /// Built from 0–255 channel values rather than 0–1 floats.
        /// </summary>
        private static readonly Color TERRORIZED_COLOR = ColorUtils.NewColor(255, 128, 128, 255);
        
        private void Awake() {
            Assertion.AssertNotNull(interactionCollider);
            Assertion.AssertNotNull(mainSprite);
            Assertion.AssertNotNull(animator);

            spriteTransform = mainSprite.transform;
        }

        public Collider2D InteractionCollider {
            get { return interactionCollider; }
        }
    
        /// <summary>
        /// Caches the transform on first use, so it also works if called before Awake.
        /// </summary>
        public Transform SelfTransform {
            get {
                if (selfTransform == null) {
                    selfTransform = transform;
                }

                return selfTransform;
            }
        }

        public void ShowAsEnabled() {
            mainSprite.color = normalColor;
        }

        public void ShowAsDisabled() {
            mainSprite.color = disabledColor;
        }

        public void ShowAsHighlighted() {
            SelfTransform.localScale = highlightedScale;
        }

        public void ColorAsSelected() {
            mainSprite.color = selectedColor;
        }

        /// <summary>
        /// Undoes ShowAsHighlighted by restoring unit scale and leaves the color as it is.
        /// </summary>
        public void ShowAsNormal() {
            SelfTransform.localScale = VectorUtils.ONE;
        }

        public void ShowAsTerrorized() {
            mainSprite.color = TERRORIZED_COLOR;
        }

        /// <summary>
        /// Falls back to the ACTION clip when the requested clip is missing from the animator. If
        /// that clip is missing too, nothing is played.
        /// </summary>
        public void Play(StaffAnimClip clip) {
            var animClip = animator.GetClipByName(clip.ClipId);
            
            if (animClip == null) {
                animClip = animator.GetClipByName(StaffAnimClip.ACTION.ClipId);
            }

            if (animClip != null) {
                animator.Play(animClip);
            }
        }

        /// <summary>
        /// Mirrors only the sprite's x scale, so the highlight scale on the token transform is
        /// kept.
        /// </summary>
        public void FaceLeft() {
            spriteTransform.SetXScale(-1f);
        }

        public void FaceRight() {
            spriteTransform.SetXScale(1f);
        }
    }

}
