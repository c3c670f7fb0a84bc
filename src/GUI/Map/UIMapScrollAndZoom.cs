/*
 * Pans and zooms this component's camera from touch, mouse and scroll-wheel input, keeping the
 * view inside the bounds of a border collider. Update chooses one input path each frame. A
 * two-finger pinch moves the camera along the ray through the touch midpoint. Otherwise a press
 * starts a drag, a release starts a glide that fades over InertiaDuration, and the wheel moves the
 * camera along the ray through the cursor. Every relative move goes through CameraTranslate, which
 * clamps it with CheckTranslation against screen corners raycast onto the map and applies the same
 * move to CameraLevels. ShowPointInCenter sets up a timed glide, which CenterSlightlyUpdate
 * advances at the end of each Update.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.GUI.Map
{
    public class UIMapScrollAndZoom : MonoBehaviour
    {
        // ReSharper disable once InconsistentNaming
        private const int LayerLevelsIndex = 12;
        // ReSharper disable once InconsistentNaming
        private const int LayerBackgroundIndex = 14;
        /// <summary>
        /// Optional second camera that gets the same translations and positions as this component's
        /// camera so the two stay aligned; when it is null it is skipped.
        /// </summary>
        public Camera CameraLevels;
        // ReSharper disable once InconsistentNaming
        public GameObject MapBorder;
        /// <summary>
        /// Divides the map size in ZoomOutIsPossible, so it sets the smallest visible span that
        /// still allows a positive zoom direction.
        /// </summary>
        public float MaxZoom = 4f;
        public float InertiaDuration = 0.5f;
        /// <summary>
        /// Pixel distance on either axis between the last applied drag position and the release
        /// point that a release must reach before it starts a glide.
        /// </summary>
        public float InertionMinDelta = 1f;
        /// <summary>
        /// Pixel movement on either axis that DoDrag needs before it applies a step. Smaller moves
        /// add up because _previousPressPos is left unchanged.
        /// </summary>
        public float MoveMinDelta = 1f;
        public float MouseWheelZoomSpeed = 50f;
        /// <summary>
        /// The BoxCollider of this object gates all input: while the collider is missing or
        /// disabled, Update freezes scrolling.
        /// </summary>
        public GameObject MapTouchArea;
        /// <summary>
        /// Pinch zoom factor. iPhone and Android players use ZoomSpeedIOS or ZoomSpeedAndroid
        /// instead.
        /// </summary>
        public float ZoomSpeed = 0.1f;
        public float ZoomSpeedIOS = 0.1f;
        public float ZoomSpeedAndroid = 0.5f;
        /// <summary>
        /// Scales the world-space deltas of drag and glide; with 0.6 the camera moves 0.6 of the
        /// world distance covered by the pointer or the virtual point.
        /// </summary>
        public float Speed = 0.6f;
        /// <summary>
        /// When true, DoDrag measures each step from the world point captured at the press, instead
        /// of raycasting the previous screen position again.
        /// </summary>
        public bool AccurateMode = false;
        public float PutSelectedLevelInCenterMovingTime = 0.5f;
        /// <summary>
        /// Set by Freeze so that repeated frames skip its work; Update clears it once the touch
        /// area collider is enabled again.
        /// </summary>
        bool _isFrosen;
        // ReSharper disable once InconsistentNaming
        Bounds _mapBounds;
        // ReSharper disable once InconsistentNaming
        Collider _mapTouchAreaCollider;
        /// <summary>
        /// Velocity at release in screen pixels per second. It is truncated to whole numbers and
        /// set to zero by a press, a drag step, a freeze or the end of the glide.
        /// </summary>
        float _scrollVelocityX;
        float _scrollVelocityY;
        float _timeTouchPhaseEnded;
        /// <summary>
        /// World point under the pointer at the press or, outside AccurateMode, at the previous
        /// drag step. Vector2.zero means the ray missed the masked layer.
        /// </summary>
        Vector2 _worldStartPoint;
        /// <summary>
        /// True from a press whose ray hit the map until its release; a pinch or a freeze clears
        /// it.
        /// </summary>
        bool _scrollingActivated;
        /// <summary>
        /// Last screen position applied by a drag step; the glide keeps moving it forward by
        /// velocity × deltaTime.
        /// </summary>
        Vector2 _previousPressPos;
        // ReSharper disable once InconsistentNaming
        const float BoardDelta = 0.001f;
        /// <summary>
        /// The glide is stored as an absolute start position plus an offset, so each frame aims at
        /// a fixed point instead of adding steps.
        /// </summary>
        Vector3 _centerSlightlyInitialCameraPosition;
        Vector3 _centerSlightlyCameraPositionDelta;
        // ReSharper disable once InconsistentNaming
        public bool _centerSlightlyInOneStep;
        bool _centerSlightlyActive;
        float _centerSlightlyTimePassed;

        /// <summary>
        /// Bounds are read before the border collider is disabled, because a disabled collider
        /// reports empty bounds. Only the cached _mapBounds is used for clamping afterward.
        /// </summary>
        protected void Start()
        {
            if(MapTouchArea != null)
            {
                // If the object has no BoxCollider, the field stays null and Update freezes on
                // every frame.
                _mapTouchAreaCollider = MapTouchArea.GetComponent<BoxCollider>();
            }
            _mapBounds = MapBorder.collider.bounds;
            MapBorder.collider.enabled = false;
        }

        /// <summary>
        /// Turns the change in finger distance since the last frame, scaled by the platform zoom
        /// speed and deltaTime, into a signed move along the midpoint ray. Example: fingers were
        /// 190 px apart and are now 200, ZoomSpeed 0.1, deltaTime 0.02, so deltaMagnitudeDiff is
        /// -10 and deltaZoom is +0.02.
        /// </summary>
        void DoMultiTouch()
        {
            // A pinch ends any drag, so a new press is needed to drag again.
            _scrollingActivated = false;

            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            Ray cameraRay = camera.ScreenPointToRay((touchZero.position + touchOne.position) / 2f);
            
            float zoomSpeed = ZoomSpeed;
            if(Application.platform == RuntimePlatform.IPhonePlayer)
                zoomSpeed = ZoomSpeedIOS;
            else if(Application.platform == RuntimePlatform.Android)
                zoomSpeed = ZoomSpeedAndroid;

            float deltaZoom = -deltaMagnitudeDiff * zoomSpeed * Time.deltaTime;
            // Spreading fingers give a positive deltaZoom, which ZoomIsPossible blocks once the
            // view is at its MaxZoom span; pinching gives a negative one, which it blocks once the
            // view covers the map.
            if(ZoomIsPossible(deltaZoom))
            {
                CameraTranslate(cameraRay.direction * deltaZoom);
            }
        }

        /// <summary>
        /// Turns the last screen step before release into a velocity. Example: previous x 300,
        /// release x 290, deltaTime 0.02 gives dx 10 and a velocity of 500 px/s.
        /// </summary>
        void InitiateInertialMooving(Vector3 mousePosition)
        {
            _scrollingActivated = false;
            float dx = _previousPressPos.x - mousePosition.x;
            float dy = _previousPressPos.y - mousePosition.y;
            // Below the threshold the velocities keep the zeros set by InitiateDrag or DoDrag, so
            // a slow release does not glide.
            if(Math.Abs(dx) >= InertionMinDelta || Math.Abs(dy) >= InertionMinDelta)
            {
                // The int cast truncates toward zero, so 499.9 becomes 499.
                _scrollVelocityX = (int)(dx / Time.deltaTime);
                _scrollVelocityY = (int)(dy / Time.deltaTime);
            }

            _timeTouchPhaseEnded = Time.time;
        }

        /// <summary>
        /// On each frame without a held button, moves a virtual screen point by velocity ×
        /// deltaTime, scaled by a factor that drops linearly from 1 to 0 over InertiaDuration. The
        /// camera then moves by Speed times the world distance between the old and new points.
        /// Example: with InertiaDuration 0.5, the factor is 0.5 at 0.25 s after release, so a 500
        /// px/s velocity moves the point at 250 px/s.
        /// </summary>
        void DoInertialMooving()
        {
            // Returns at once until a release has set a velocity.
            if(Math.Abs(_scrollVelocityX) <= float.Epsilon && Math.Abs(_scrollVelocityY) <= float.Epsilon) return;
            
            float timeDelta = Time.time - _timeTouchPhaseEnded;
            float per = Mathf.Clamp01(timeDelta / InertiaDuration);
            float normal = 1f - per;

            float dx = _scrollVelocityX * normal;
            float dy = _scrollVelocityY * normal;

            Vector2 pointEnd = new Vector2(_previousPressPos.x + dx * Time.deltaTime, _previousPressPos.y + dy * Time.deltaTime);

            Vector2 point1 = GetWorldPoint(_previousPressPos);
            Vector2 point2 = GetWorldPoint(pointEnd);
            // A zero world point means a ray missed; the camera does not move on that frame, but
            // the virtual point still advances.
            if(point2 != Vector2.zero && point1 != Vector2.zero)
            {
                Vector2 delta = point2 - point1;
                
                // The delta is added here, not subtracted as in DoDrag, because the velocity was
                // taken as previous minus current; so the camera keeps moving the way it moved
                // during the drag.
                CameraTranslate(delta.x * Speed, delta.y * Speed, 0);
            }

            _previousPressPos = pointEnd;

            // Setting the velocities to zero ends the glide, and the early return then skips later
            // frames.
            if(Time.time - _timeTouchPhaseEnded >= InertiaDuration)
            {
                _scrollVelocityX = 0f;
                _scrollVelocityY = 0f;
            }
        }

        /// <summary>
        /// Starts a drag only when the ray under the pointer hits the map layer. A miss leaves
        /// _scrollingActivated and the velocities as they were.
        /// </summary>
        void InitiateDrag(Vector3 mousePosition)
        {
            _worldStartPoint = GetWorldPoint(mousePosition);
            if(_worldStartPoint != Vector2.zero)
            {
                _previousPressPos = mousePosition;
                _scrollingActivated = true;
                _scrollVelocityX = 0f;
                _scrollVelocityY = 0f;
            }
        }

        /// <summary>
        /// Once the pointer has moved MoveMinDelta pixels, moves the camera opposite to the
        /// pointer's world-space motion. Example: world point goes from (5,2) to (6,2) with Speed
        /// 0.6, so the camera moves by -0.6 in x.
        /// </summary>
        void DoDrag(Vector3 mousePosition)
        {
            if(_scrollingActivated)
            {
                float dx = _previousPressPos.x - mousePosition.x;
                float dy = _previousPressPos.y - mousePosition.y;
                if(Math.Abs(dx) >= MoveMinDelta || Math.Abs(dy) >= MoveMinDelta)
                {
                    Vector2 worldPoint = GetWorldPoint(mousePosition);
                    if (!AccurateMode)
                    {
                        _worldStartPoint = GetWorldPoint(_previousPressPos);
                    }
                    if(worldPoint != Vector2.zero && _worldStartPoint != Vector2.zero)
                    {
                        Vector2 delta = worldPoint - _worldStartPoint;
                        
                        Vector2 change = delta * Speed;                        
                        CameraTranslate(-change.x, -change.y, 0);
                        
                        _scrollVelocityX = 0f;
                        _scrollVelocityY = 0f;
                        // This is updated only after a step succeeds, so small motion adds up into
                        // the next step.
                        _previousPressPos = mousePosition;
                    }
                }
            }
        }

        /// <summary>
        /// Moves along the cursor ray by MouseWheelZoomSpeed × wheel axis × deltaTime, for example
        /// 50 × 0.1 × 0.02 = 0.1 units. Update calls this only after MouseScrollWheelZooming has
        /// approved the direction.
        /// </summary>
        void DoMouseScrollWheelZooming()
        {
            Ray cameraRay = camera.ScreenPointToRay(Input.mousePosition);
            float deltaZoom = MouseWheelZoomSpeed * Input.GetAxis("Mouse ScrollWheel") * Time.deltaTime;
            CameraTranslate(cameraRay.direction * deltaZoom);
        }
        void Freeze()
        {
            if(_isFrosen)
                return;
            _isFrosen = true;
            _scrollingActivated = false;
            _scrollVelocityX = 0f;
            _scrollVelocityY = 0f;
        }

        protected void Update()
        {
            // Freezing clears the drag and the glide, so both stop while the touch area is off.
            if(_mapTouchAreaCollider == null || !_mapTouchAreaCollider.enabled)
            {
                Freeze();
                return;
            }

            _isFrosen = false;

            if(Input.touchCount == 2)
            {
                DoMultiTouch();
            }
            else
            {
                Vector3 mousePosition = Input.mousePosition;
                // A release with no active drag also calls InitiateDrag. If that hits the map, the
                // next check starts a glide in the same frame from a zero step, so no velocity is
                // set.
                if(Input.GetMouseButtonDown(0) || (!_scrollingActivated && Input.GetMouseButtonUp(0)))
                {
                    InitiateDrag(mousePosition);
                }
                if(_scrollingActivated && Input.GetMouseButtonUp(0))
                {
                    InitiateInertialMooving(mousePosition);
                }
                if(MouseScrollWheelZooming())
                {
                    DoMouseScrollWheelZooming();
                }
                // The release frame already takes the else branch, so the glide starts with a fade
                // factor of 1.
                if(Input.GetMouseButton(0))
                {
                    DoDrag(mousePosition);
                }
                else
                {
                    DoInertialMooving();
                }
            }

            // This runs after the input handling, so while a centering glide is active its
            // absolute target overrides that frame's drag or glide movement.
            CenterSlightlyUpdate();
        }

        /// <summary>
        /// Clamps a requested camera move so that the screen corners, raycast onto the masked
        /// layer, stay inside _mapBounds; z is passed through unchanged. Example: map max x 20,
        /// top-right corner at x 19 and a requested dx of 3 give dx 1.
        /// </summary>
        Vector3 CheckTranslation(float dx, float dy, float dz)
        {
            Vector2 rightTopPoint = CameraDisplayTopRightPoint();
            Vector3 bottomLeftPoint = CameraDisplayBottomLeftPoint();
            Vector2 rTopPoint = CameraDisplayTopLeftPoint();

            {
                // fit the screen to the map borders
                if(_mapBounds.size.x - Math.Abs(rightTopPoint.x - rTopPoint.x) < BoardDelta)
                {
                    // When the view is as wide as the map or wider, the request is ignored and dx
                    // moves the camera to the map's center x.
                    dx = _mapBounds.center.x - camera.transform.position.x;
                }
                else
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    if(Math.Abs(dx) <= float.Epsilon)
                    {
                        dx = 0;
                    }
                    else
                    {
                        // Moves to the right are limited by the top-right corner against max x;
                        // moves to the left by the top-left corner against min x.
                        if(dx > 0)
                        {
                            if(Math.Abs(_mapBounds.max.x - rightTopPoint.x) < BoardDelta)
                            {
                                dx = 0;
                            }
                            else
                            {
                                dx = Math.Min(dx, _mapBounds.max.x - rightTopPoint.x);
                            }
                        }
                        else
                        {
                            if(Math.Abs(_mapBounds.min.x - rTopPoint.x) < BoardDelta)
                            {
                                dx = 0;
                            }
                            else
                            {
                                dx = Math.Max(dx, _mapBounds.min.x - rTopPoint.x);
                            }
                        }
                        if(Math.Abs(dx) <= float.Epsilon)
                        {
                            dx = 0;
                        }
                    }
                // Unlike x, a view as tall as the map or taller blocks vertical movement
                // completely instead of recentering.
                if(_mapBounds.size.y - Math.Abs(rTopPoint.y - bottomLeftPoint.y) < BoardDelta)
                {
                    dy = 0;
                }
                else
                    // ReSharper disable once CompareOfFloatsByEqualityOperator
                    if(Math.Abs(dy) <= float.Epsilon)
                    {
                        dy = 0;
                    }
                    else
                    {
                        // Upward moves check the top-left corner against max y; downward moves
                        // check the bottom-left corner against min y.
                        if(dy > 0)
                        {
                            if(Math.Abs(_mapBounds.max.y - rTopPoint.y) < BoardDelta)
                            {
                                dy = 0;
                            }
                            else
                            {
                                dy = Math.Min(dy, _mapBounds.max.y - rTopPoint.y);
                            }
                        }
                        else
                        {
                            if(Math.Abs(_mapBounds.min.y - bottomLeftPoint.y) < BoardDelta)
                            {
                                dy = 0;
                            }
                            else
                            {
                                dy = Math.Max(dy, _mapBounds.min.y - bottomLeftPoint.y);
                            }
                        }
                        if(Math.Abs(dy) <= float.Epsilon)
                        {
                            dy = 0;
                        }
                    }
            }
            return new Vector3(dx, dy, dz);
        }

        /// <summary>
        /// Transform.Translate with no Space argument moves along the camera's own axes. The same
        /// clamped delta is applied to CameraLevels.
        /// </summary>
        public void CameraTranslate(float x, float y, float z)
        {
            Vector3 delta = CheckTranslation(x, y, z);
            
            camera.transform.Translate(delta.x, delta.y, delta.z);
            if(CameraLevels != null)
            {
                CameraLevels.transform.Translate(delta.x, delta.y, delta.z);
            }
        }

        public void CameraTranslate(Vector3 rVector3)
        {
            CameraTranslate(rVector3.x, rVector3.y, rVector3.z);
        }

        /// <summary>
        /// Moves the ShowPointInCenter glide forward. The elapsed share of
        /// PutSelectedLevelInCenterMovingTime, capped at 1, picks a point on the line from start to
        /// start plus offset, and the camera is translated by the gap to its current position.
        /// Example: offset (4,0,0), time 0.5; after 0.25 s the target is start + 2 in x.
        /// </summary>
        void CenterSlightlyUpdate()
        {
            if(!_centerSlightlyActive)
                return;
            _centerSlightlyTimePassed += Time.deltaTime;
            float normal = Mathf.Min(_centerSlightlyTimePassed / PutSelectedLevelInCenterMovingTime, 1f);

            if(_centerSlightlyInOneStep)
            {
                normal = 1f;
            }
            
            float deltaX = _centerSlightlyCameraPositionDelta.x * normal;
            float deltaY = _centerSlightlyCameraPositionDelta.y * normal;
            float deltaZ = _centerSlightlyCameraPositionDelta.z * normal;

            CameraTranslate(_centerSlightlyInitialCameraPosition.x + deltaX - camera.transform.position.x, 
                            _centerSlightlyInitialCameraPosition.y + deltaY - camera.transform.position.y,
                            _centerSlightlyInitialCameraPosition.z + deltaZ - camera.transform.position.z);

            // The normal check also ends one-step mode, where the elapsed time is still short.
            if(_centerSlightlyTimePassed >= PutSelectedLevelInCenterMovingTime || normal >= 1f)
            {
                _centerSlightlyActive = false;
            }
        }
        /// <summary>
        /// The y target is shifted by forward.y × the z distance to the point, so a camera tilted
        /// in y moves its forward line toward the point. The z offset is 0, so depth is kept.
        /// </summary>
        public void ShowPointInCenter(Vector3 position, bool slightly)
        {
            float deltaZ = camera.transform.position.z - position.z;
            _centerSlightlyInitialCameraPosition = camera.transform.position;
            Vector3 cameraPositionCorrection = camera.transform.forward * deltaZ;
            _centerSlightlyCameraPositionDelta = new Vector3(position.x - camera.transform.position.x, position.y - camera.transform.position.y + cameraPositionCorrection.y, 0);
            _centerSlightlyTimePassed = 0;
            _centerSlightlyActive = true;
            _centerSlightlyInOneStep = !slightly;
        }

        Vector3 CameraDisplayCenter()
        {
            RaycastHit hitInfo;
            Physics.Raycast(
                camera.ScreenPointToRay(new Vector3(camera.pixelWidth / 2f, camera.pixelHeight / 2f)), 
                out hitInfo, 
                float.PositiveInfinity, 
                1 << LayerLevelsIndex);
            return hitInfo.point;
        }
        /// <summary>
        /// If the ray misses, the default RaycastHit is returned, so the point is Vector3.zero.
        /// </summary>
        Vector3 CameraDisplayBottomLeftPoint()
        {
            RaycastHit hitInfo;
            Physics.Raycast(
                camera.ScreenPointToRay(new Vector3(0, 0)), 
                out hitInfo, 
                float.PositiveInfinity, 
                1 << LayerLevelsIndex);
            return hitInfo.point;
        }

        /// <summary>
        /// Converting to Vector2 drops the z of the hit.
        /// </summary>
        Vector2 CameraDisplayTopRightPoint()
        {
            RaycastHit hitInfo;
            Physics.Raycast(
                camera.ScreenPointToRay(new Vector3(camera.pixelWidth, camera.pixelHeight)), 
                out hitInfo, 
                float.PositiveInfinity, 
                1 << LayerLevelsIndex);
            return hitInfo.point;
        }
        Vector2 CameraDisplayTopLeftPoint()
        {
            RaycastHit hitInfo;
            Physics.Raycast(
                camera.ScreenPointToRay(new Vector3(0, camera.pixelHeight)), 
                out hitInfo, 
                float.PositiveInfinity, 
                1 << LayerLevelsIndex);
            return hitInfo.point;
        }

        /// <summary>
        /// Keeps the current z and sets x and y directly; unlike CameraTranslate, no bounds
        /// clamping is applied.
        /// </summary>
        public void CameraMoveTo(Vector3 position)
        {
            CameraPosition(new Vector3(position.x, position.y, camera.transform.position.z));
        }

        /// <summary>
        /// Sets both cameras to the same world position without clamping.
        /// </summary>
        public void CameraPosition(Vector3 position)
        {
            camera.transform.position = position;
            if(CameraLevels != null)
            {
                CameraLevels.transform.position = position;
            }
        }
        public void CameraLocalPosition(Vector3 position)
        {
            camera.transform.localPosition = position;
            if(CameraLevels != null)
            {
                CameraLevels.transform.localPosition = position;
            }
        }

        /// <summary>
        /// A wheel axis of zero means no scrolling; otherwise its sign is checked against the zoom
        /// limits.
        /// </summary>
        bool MouseScrollWheelZooming()
        {
            if(Math.Abs(Input.GetAxis("Mouse ScrollWheel")) <= float.Epsilon)
            {
                return false;
            }

            return ZoomIsPossible(Input.GetAxis("Mouse ScrollWheel"));
        }

        /// <summary>
        /// A positive direction needs ZoomOutIsPossible and a negative one needs ZoomInIsPossible;
        /// zero always passes.
        /// </summary>
        bool ZoomIsPossible(float direction)
        {
            if(direction > 0 && !ZoomOutIsPossible())
            {
                return false;
            }
            if(direction < 0 && !ZoomInIsPossible())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// True while the visible span is smaller than the map by more than BoardDelta in both x
        /// and y; this gates the negative direction.
        /// </summary>
        bool ZoomInIsPossible()
        {
            Vector2 rightTopPoint = CameraDisplayTopRightPoint();
            Vector3 bottomLeftPoint = CameraDisplayBottomLeftPoint();
            Vector2 rTopPoint = CameraDisplayTopLeftPoint();
            
            if((_mapBounds.size.x - Math.Abs(rightTopPoint.x - rTopPoint.x) > BoardDelta) &&
               (_mapBounds.size.y - Math.Abs(rTopPoint.y - bottomLeftPoint.y) > BoardDelta))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// True while the visible span is larger than map size / MaxZoom on both axes. Example: a
        /// 40 × 30 map with MaxZoom 4 allows it while the view is wider than 10 and taller than
        /// 7.5.
        /// </summary>
        bool ZoomOutIsPossible()
        {
            Vector2 rightTopPoint = CameraDisplayTopRightPoint();
            Vector3 bottomLeftPoint = CameraDisplayBottomLeftPoint();
            Vector2 rTopPoint = CameraDisplayTopLeftPoint();

            if(((_mapBounds.size.x / MaxZoom - Math.Abs(rightTopPoint.x - rTopPoint.x)) < BoardDelta) &&
               ((_mapBounds.size.y / MaxZoom - Math.Abs(rTopPoint.y - bottomLeftPoint.y)) < BoardDelta))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the x and y of the hit on the masked layer; a miss gives Vector2.zero, which
        /// callers treat as no point.
        /// </summary>
        Vector2 GetWorldPoint(Vector2 screenPoint)
        {
            RaycastHit hitInfo;
            Physics.Raycast(camera.ScreenPointToRay(screenPoint), out hitInfo, float.PositiveInfinity, 1 << LayerLevelsIndex);
            return hitInfo.point;
        }
    }
}
