/*
 * Turns per-axis accelerometer samples into shake events. Each UpdateX, UpdateY or UpdateZ call
 * moves that axis's current value into its previous slot. DetectShake then compares those pairs
 * through ExceedsThreshold, so the axes must be updated before asking. A count of large changes
 * and a shaking flag persist between calls, so one instance has to see the whole sample stream in
 * order.
 */
namespace ShakeDetection {
    using System;
    
    public class ShakeDetector {
        
        /// <summary>
        /// Starting value of every axis field; DetectShake treats a PreviousX still equal to it as
        /// having no earlier sample.
        /// </summary>
        public const double UnsetReading = 999.999;
        
        /// <summary>
        /// Compared against shakeCount before counting, so with 2 the third qualifying sample is
        /// the one reported.
        /// </summary>
        public const double MinShakeCount = 2D;
        
        public const double ShakeThreshold = 0.5;
        
        /// <summary>
        /// Count and flag reset once fewer than two axes change by more than this; changes between
        /// this and ShakeThreshold leave both as they are.
        /// </summary>
        public const double StillThreshold = 0.2;
        
        /// <summary>
        /// Blocks further reports until movement settles below StillThreshold.
        /// </summary>
        private bool isShaking = false;
        
        private int shakeCount = 0;
        
        public double CurrentX {
            get {
                return this.currentX;
            }
            private set {
                this.currentX = value;
            }
        }
        
        public double CurrentY {
            get {
                return this.currentY;
            }
            private set {
                this.currentY = value;
            }
        }
        
        public double CurrentZ {
            get {
                return this.currentZ;
            }
            private set {
                this.currentZ = value;
            }
        }
        
        public double PreviousX {
            get {
                return this.previousX;
            }
            private set {
                this.previousX = value;
            }
        }
        
        public double PreviousY {
            get {
                return this.previousY;
            }
            private set {
                this.previousY = value;
            }
        }
        
        public double PreviousZ {
            get {
                return this.previousZ;
            }
            private set {
                this.previousZ = value;
            }
        }
        
        private double currentX = UnsetReading;
        
        private double currentY = UnsetReading;
        
        private double currentZ = UnsetReading;
        
        private double previousX = UnsetReading;
        
        private double previousY = UnsetReading;
        
        private double previousZ = UnsetReading;
        
        /// <summary>
        /// A change counts only on two axes or more; no axis counts by itself. With threshold 0.5,
        /// deltas (0.1, 0.6, 0.1) give false and (0.1, 0.6, 0.6) give true.
        /// </summary>
        public bool ExceedsThreshold(double threshold) {
            double deltaX = Math.Abs((this.CurrentX - this.PreviousX));
            double deltaY = Math.Abs((this.CurrentY - this.PreviousY));
            double deltaZ = Math.Abs((this.CurrentZ - this.PreviousZ));
            if (((deltaX > threshold) 
                        && (deltaY > threshold))) {
                return true;
            }
            if (((deltaX > threshold) 
                        && (deltaZ > threshold))) {
                return true;
            }
            return ((deltaZ > threshold) 
                        && (deltaY > threshold));
        }
        
        public bool DetectShake() {
            // PreviousX only holds a real value after X has been updated twice.
            if (this.PreviousX.Equals(UnsetReading)) {
                return false;
            }
            // E.g. three samples each moving 0.6 on two axes give counts 1, 2, then true;
            // returning here skips the increment below, so the count restarts at 0.
            if (((this.isShaking == false) 
                        && (MinShakeCount <= this.shakeCount))) {
                if (this.ExceedsThreshold(ShakeThreshold)) {
                    this.isShaking = true;
                    this.shakeCount = 0;
                    return true;
                }
            }
            if (this.ExceedsThreshold(ShakeThreshold)) {
                this.shakeCount = (this.shakeCount + 1);
            }
            else if (this.ExceedsThreshold(StillThreshold) == false) {
                // Reached only when at most one axis moved more than StillThreshold.
                this.shakeCount = 0;
                this.isShaking = false;
            }
            return false;
        }
        
        public void UpdateX(double value) {
            // The first call moves UnsetReading into the previous slot, so comparisons begin from
            // the second call.
            this.PreviousX = this.CurrentX;
            this.CurrentX = value;
        }
        
        public void UpdateY(double value) {
            this.PreviousY = this.CurrentY;
            this.CurrentY = value;
        }
        
        public void UpdateZ(double value) {
            this.PreviousZ = this.CurrentZ;
            this.CurrentZ = value;
        }
    }
}
