using System;
using System.Collections.Generic;

namespace Platform
{
    /// <summary>
    /// CHÚ Ý: Tạm thời chỉ tính và trả về khoảng cách thể hiện sức mạnh của tín hiệu
    /// </summary>
    public class DistanceCalibrator
    {
        /// <summary>
        /// Sample, cache and signal range constants below are declared but only
        /// RANGE_FROM_SAMPLE_DATA is read by the calibration.
        /// </summary>
        public const int MinimumDistance = -65;
        private const double SAMPLE_RANGE = 0.2; //20%
        private const int MAX_CACHE_ITEMS = 20;
        private const double RANGE_FROM_SAMPLE_DATA = 0.1;
        private const int SIGNAL_CHANGE_RANGE = 20;

        private DateTime _lastDetect = DateTime.MinValue;
        private List<double> _distances = new List<double>();
        private double _distanceCalibration;

        public DistanceCalibrator()
        {
        }


        /// <summary>
        /// Get the calibration distance from cache
        /// </summary>
        /// <returns></returns>
        public double GetCalibrationDistance()
        {
            // Remove 10% mỗi bên của mẫu khoảng cách thiết bị để tìm ra khoảng cách chính xác nhất
            int length = _distances.Count;
            if (length == 0)
                return 0;

            // Trims 10% from each end of the samples in stored order, not sorted order. For 20
            // samples, outputIndex is 2 and the average covers items 2..17. Below 10 samples,
            // outputIndex is 0 and all are averaged.
            int outputIndex = (int)(length * RANGE_FROM_SAMPLE_DATA);

            List<double> offsetedDistances = _distances.GetRange(outputIndex, length - 2 * outputIndex);

            double result = 0;
            int aLength = offsetedDistances.Count;

            for (int i = 0; i < aLength; i++)
                result += offsetedDistances[i];
            result /= aLength;

            // The latest result is cached in _distanceCalibration; an empty list returns 0 without
            // updating it.
            _distanceCalibration = result;

            return result;
        }
    }
}
