/*
 * Sizes the main orthographic camera to the screen and makes it follow a target inside a dead zone
 * and a bounding box. Start derives the half-extents height and width from originalWidth,
 * originalHeight and the screen aspect according to scaleType, then sets orthographicSize to
 * height. Each frame, Update builds a dead-zone rectangle shifted by anchorPoint and moves the
 * camera just enough to keep followObject inside it. It then clamps the camera so the visible area
 * stays within the min and max position limits.
 */
using UnityEngine;

namespace Branono {
    public class CameraScript : MonoBehaviour
    {
        // PUBLIC TYPES
        public enum CameraScaleType
        {
            VERTICAL,
            HORIZONTAL,
            BOTH
        }

        public enum CameraAnchorPointType
        {
            TOP,
            TOP_RIGHT,
            RIGHT,
            BOTTOM_RIGHT,
            BOTTOM,
            BOTTOM_LEFT,
            LEFT,
            TOP_LEFT,
            MIDDLE
        }

        // PUBLIC FIELDS
        public GameObject followObject;

        public CameraAnchorPointType anchorPoint = CameraAnchorPointType.MIDDLE;
        public CameraScaleType scaleType = CameraScaleType.HORIZONTAL;
        /// <summary>
        /// These are half-extents of the designed view in world units, matching orthographicSize,
        /// which is half the visible height.
        /// </summary>
        public float originalWidth = 7.5f;
        public float originalHeight = 5f;
        public float minPositionX = -7.5f;
        public float maxPositionX = 7.5f;
        public float minPositionY = -5f;
        public float maxPositionY = 5f;
        public float smooth = 1f;

        /// <summary>
        /// Dead-zone edges are measured from the camera position before the anchor shift; the
        /// target can move between left and right, and between bottom and top, without moving the
        /// camera.
        /// </summary>
        public float deadZoneRight;
        public float deadZoneLeft;
        public float deadZoneTop;
        public float deadZoneBottom;

        // PROTECTED FIELDS
        protected float width;
        protected float height;

        // INITIALIZATION
        // Use this for initialization
        protected void Start()
        {
            Debug.Log("resolution : " + Camera.main.pixelWidth + "x" + Camera.main.pixelHeight);

            float originalRatio = originalWidth / originalHeight;
            float ratio = (float)Camera.main.pixelWidth / Camera.main.pixelHeight;

            Debug.Log("originalRatio " + originalRatio);
            Debug.Log("ratio " + ratio);

            switch (scaleType)
            {
                // HORIZONTAL keeps the height fixed: on a 1920x1080 screen the ratio is about
                // 1.78, giving height 5 and width about 8.89.
                case CameraScaleType.HORIZONTAL:
                    height = originalHeight;
                    width = height * ratio;
                    break;
                // VERTICAL keeps the width fixed: a ratio of 1.78 gives width 7.5 and height 7.5 /
                // 1.78, about 4.22.
                case CameraScaleType.VERTICAL:
                    height = originalWidth / ratio;
                    width = originalWidth;
                    break;
                case CameraScaleType.BOTH:
                    // BOTH keeps the design height on screens wider than originalRatio (1.5 with
                    // the defaults) and the design width otherwise, so the whole designed area
                    // stays visible.
                    if (ratio > originalRatio)
                    {
                        height = originalHeight;
                        width = height * ratio;
                    }
                    else
                    {
                        height = originalWidth / ratio;
                        width = originalWidth;
                    }
                    break;
            }

            // orthographicSize is half the visible height, which is why width and height are
            // treated as half-extents throughout.
            Camera.main.orthographicSize = height;

            Debug.Log("height : " + height);
            Debug.Log("width : " + width);
        }

        // Update is called once per frame
        protected void Update()
        {
            var objectPosition = transform.position;  // camera position
            // followObject has to be assigned before the first frame, because it is dereferenced
            // without a check.
            var followPosition = followObject.transform.position;

            var deadRectangle = new Rect();

            switch (anchorPoint)
            {
                case CameraAnchorPointType.MIDDLE:
                    // MIDDLE uses the dead zone as given. The other anchors shift its origin by
                    // one half-extent toward their side, e.g. TOP adds height to y and LEFT
                    // subtracts width from x.
                    deadRectangle = new Rect(deadZoneLeft, deadZoneBottom, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;

                case CameraAnchorPointType.TOP:
                    deadRectangle = new Rect(deadZoneLeft, deadZoneBottom + height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.TOP_RIGHT:
                    deadRectangle = new Rect(deadZoneLeft + width, deadZoneBottom + height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.RIGHT:
                    deadRectangle = new Rect(deadZoneLeft + width, deadZoneBottom, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.BOTTOM_RIGHT:
                    deadRectangle = new Rect(deadZoneLeft + width, deadZoneBottom - height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.BOTTOM:
                    deadRectangle = new Rect(deadZoneLeft, deadZoneBottom - height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.BOTTOM_LEFT:
                    deadRectangle = new Rect(deadZoneLeft - width, deadZoneBottom - height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.LEFT:
                    deadRectangle = new Rect(deadZoneLeft - width, deadZoneBottom, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
                case CameraAnchorPointType.TOP_LEFT:
                    deadRectangle = new Rect(deadZoneLeft - width, deadZoneBottom + height, deadZoneRight - deadZoneLeft, deadZoneTop - deadZoneBottom);
                    break;
            }

            // The camera moves only by the overshoot: with xMax 1, camera x 0 and target x 3,
            // camera x becomes 2, which puts the target on the zone's right edge.
            if (followPosition.x > objectPosition.x + deadRectangle.xMax)
            {
                objectPosition.x = followPosition.x - deadRectangle.xMax;
            }
            if (followPosition.y > objectPosition.y + deadRectangle.yMax)
            {
                objectPosition.y = followPosition.y - deadRectangle.yMax;
            }
            if (followPosition.x < objectPosition.x + deadRectangle.xMin)
            {
                objectPosition.x = followPosition.x - deadRectangle.xMin;
            }
            if (followPosition.y < objectPosition.y + deadRectangle.yMin)
            {
                objectPosition.y = followPosition.y - deadRectangle.yMin;
            }

            // Clamping runs after following, so the view stays inside the limits even when the
            // target leaves them. If the view is wider than the range, the min rule runs last and
            // wins, e.g. width 8.89 with limits ±7.5 ends at x 1.39.
            if (objectPosition.x + width > maxPositionX) objectPosition.x = maxPositionX - width;
            if (objectPosition.x - width < minPositionX) objectPosition.x = minPositionX + width;
            if (objectPosition.y + height > maxPositionY) objectPosition.y = maxPositionY - height;
            if (objectPosition.y - height < minPositionY) objectPosition.y = minPositionY + height;

            // delta equals objectPosition, so the camera jumps straight to the computed position
            // each frame.
            var delta = transform.position + (objectPosition - transform.position);

            transform.position = delta;
        }
    }
}
