/*
 * Turns Unity SystemInfo readings for CPU, graphics memory and system memory into one weighted
 * score, then maps that score to a Low, Medium or High capability level. CalculateCapabilityLevel
 * is the only public entry point. It sums three component scores, each capped at 10, and compares
 * the total against two thresholds. Each component score and the total are written to the log.
 */
using UnityEngine;
using Tech.General;

namespace StickCricket.View.DeviceCapabilities
{
    using PriveZa.DeviceCapabilities;

    public static class AndroidDeviceCapabilityCalculator
    {
        /// <summary>
        /// High needs a total of at least 63 and Medium at least 31. Each component is capped at
        /// 10, so the total can reach at most 5*10 + 2*10 + 10 + 1 = 81.
        /// </summary>
        private const float MinimumScoreForHighQualityDevice = 63f;
        private const float MinimumScoreForMediumQualityDevice = 31f;
        private const float CPUBiasFactor = 5f;
        private const float GPUBiasFactor = 2f;
        private const float RAMBiasFactor = 1f;
        private const float TopRatedCPUScore = 2500f;
        private const float TopRatedGPUScore = 1024f;
        private const float TopRatedRAMScore = 6000f;

        public static DeviceCapabilityLevel CalculateCapabilityLevel()
        {
            float calculatedScore = calculateTotalScore();
            Log.Info("AndroidDeviceCapabilityCalculator.CalculateCapabilityLevel => Calculated Score = " +
                     calculatedScore);

            // The High threshold is tested before Medium, so a score of 70 returns High even
            // though it also passes the Medium test.
            if (calculatedScore >= MinimumScoreForHighQualityDevice)
            {
                return DeviceCapabilityLevel.High;
            }

            if (calculatedScore >= MinimumScoreForMediumQualityDevice)
            {
                return DeviceCapabilityLevel.Medium;
            }

            return DeviceCapabilityLevel.Low;
        }

        private static float calculateTotalScore()
        {
            // Total = 5*CPU + 2*GPU + RAM + 1. For example, CPU 6.4, GPU 5 and RAM 5 give 32 + 10
            // + 6 = 48, which is Medium.
            return (calculateStandardisedCPUScore() * CPUBiasFactor + calculateStandardisedGPUScore() * GPUBiasFactor +
                    (CalculateStandardisedRAMScore() + RAMBiasFactor));
        }

        private static float calculateStandardisedCPUScore()
        {
            // Processor frequency (MHz) times core count, so eight cores at 2000 give 16000.
            float cpuScore = SystemInfo.processorFrequency * SystemInfo.processorCount;
            // Divides by 2500 without a factor of 10, so 16000 becomes 6.4, and the cap of 10 is
            // reached at 25000.
            float standardisedCPUScore = Mathf.Min(cpuScore / TopRatedCPUScore, 10);
            Log.Info("AndroidDeviceCapabilityCalculator.calculateNormalisedCPUScore => standardisedCPUScore = " +
                     standardisedCPUScore);
            return standardisedCPUScore;
        }

        private static float calculateStandardisedGPUScore()
        {
            Log.Info("AndroidDeviceCapabilityCalculator.calculateNormalisedGPUScore => SystemInfo.graphicsMemorySize = " +
                     SystemInfo.graphicsMemorySize);
            Log.Info("AndroidDeviceCapabilityCalculator.calculateNormalisedGPUScore => SystemInfo.graphicsShaderLevel = " +
                     SystemInfo.graphicsShaderLevel);
            // Graphics memory in MB scaled so 1024 scores 10. For example, 512 gives 5, and
            // anything above 1024 stays at 10.
            float standardisedGPUScore = Mathf.Min(SystemInfo.graphicsMemorySize / TopRatedGPUScore * 10, 10);
            Log.Info("AndroidDeviceCapabilityCalculator.calculateNormalisedGPUScore => standardisedGPUScore = " +
                     standardisedGPUScore);
            return standardisedGPUScore;
        }

        private static float CalculateStandardisedRAMScore()
        {
            // System memory in MB scaled so 6000 scores 10. For example, 3000 gives 5.
            float standardisedRAMScore = Mathf.Min(SystemInfo.systemMemorySize / TopRatedRAMScore * 10, 10);
            Log.Info("AndroidDeviceCapabilityCalculator.CalculateNormalisedRAMScore => standardisedRAMScore = " +
                     standardisedRAMScore);
            return standardisedRAMScore;
        }
    }
}
