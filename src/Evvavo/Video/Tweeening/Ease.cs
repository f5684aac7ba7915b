namespace Evvavo.Video.Tweeening
{
    /// <summary>
    /// Easing curves for tweens. Quad, Cubic, Quart, Quint, Sine, Expo and Circ each come as In,
    /// Out and InOut variants, followed by Linear, Spring, and the Bounce, Back and Elastic
    /// families. In speeds up from rest, Out slows to rest, and InOut does both, changing over at
    /// the halfway point. Back and Elastic pass beyond the 0 to 1 range of the tween, so the
    /// animated value briefly leaves the span between its start and end values. Because Spring and
    /// the Elastic curves oscillate, a target that is clamped to a range may visibly flatten at the
    /// peaks. Members are numbered by their position in the list, so adding or reordering members
    /// changes the number of each one after that point, which matters wherever an Ease is stored or
    /// sent as a number.
    /// </summary>
    public enum Ease
    {
        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInQuad,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutQuad,

        /// <summary>
        /// Acceleration until halfway, then deceleration
        /// </summary>
        EaseInOutQuad,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInCubic,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutCubic,

        /// <summary>
        /// Acceleration until halfway, then deceleration
        /// </summary>
        EaseInOutCubic,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInQuart,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutQuart,

        /// <summary>
        /// Acceleration until halfway, then deceleration
        /// </summary>
        EaseInOutQuart,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInQuint,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutQuint,

        /// <summary>
        /// Acceleration until halfway, then deceleration
        /// </summary>
        EaseInOutQuint,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInSine,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutSine,

        /// <summary>
        /// Accelerating until halfway, then decelerating
        /// </summary>
        EaseInOutSine,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInExpo,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutExpo,

        /// <summary>
        /// Accelerating until halfway, then decelerating
        /// </summary>
        EaseInOutExpo,

        /// <summary>
        /// Accelerating from zero velocity
        /// </summary>
        EaseInCirc,

        /// <summary>
        /// Decelerating to zero velocity
        /// </summary>
        EaseOutCirc,

        /// <summary>
        /// Accelerating until halfway, then decelerating
        /// </summary>
        EaseInOutCirc,

        /// <summary>
        /// Linear interpolation (no easing)
        /// </summary>
        Linear,

        /// <summary>
        /// Exponentially decaying sine wave
        /// </summary>
        Spring,

        /// <summary>
        /// Exponentially decaying parabolic (bounce) wave
        /// </summary>
        EaseInBounce,

        /// <summary>
        /// Exponentially decaying parabolic (bounce) wave
        /// </summary>
        EaseOutBounce,

        /// <summary>
        /// Exponentially decaying parabolic (bounce) wave
        /// </summary>
        EaseInOutBounce,

        /// <summary>
        /// Pulling back slightly before accelerating
        /// </summary>
        EaseInBack,

        /// <summary>
        /// Overshooting the target, then settling back
        /// </summary>
        EaseOutBack,

        /// <summary>
        /// Pulling back at the start and overshooting at the end
        /// </summary>
        EaseInOutBack,

        /// <summary>
        /// Exponentially growing sine wave
        /// </summary>
        EaseInElastic,

        /// <summary>
        /// Exponentially decaying sine wave
        /// </summary>
        EaseOutElastic,

        /// <summary>
        /// Exponentially growing, then decaying sine wave
        /// </summary>
        EaseInOutElastic,
    }
}
