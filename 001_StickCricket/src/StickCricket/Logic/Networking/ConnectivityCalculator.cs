/*
 * Keeps the last ten latency samples in a circular buffer and maps their mean to a
 * ConnectivityState through ConnectivityHelper, recomputing after every sample and every
 * connection change. A disconnect forces None, and a later reconnect discards the sample history.
 */
using StickCricket.Logic.Game;
using UnityEngine;

namespace StickCricket.Logic.Networking
{
    public class ConnectivityCalculator
    {
        private const int NumberOfLatencySamples = 10;
        private readonly int[] LatencyHistory = new int[NumberOfLatencySamples];

        private bool _isDisconnected;
        private int _nextLatencyIndex;
        /// <summary>
        /// Highest slot written since the last reset, or -1 when empty; only slots up to this one
        /// are averaged.
        /// </summary>
        private int _maximumSetLatencyIndex;

        public ConnectivityState Connectivity { get; private set; }

        public ConnectivityCalculator()
        {
            reset();
        }

        private void reset()
        {
            _nextLatencyIndex = 0;
            // Stale values stay in the array but are ignored until rewritten, because writes
            // restart at slot zero.
            _maximumSetLatencyIndex = -1;

            updateConnectivity();
        }

        public void RegisterLatency(int latencyInMilliSeconds)
        {
            LatencyHistory[_nextLatencyIndex] = latencyInMilliSeconds;

            if (_nextLatencyIndex > _maximumSetLatencyIndex)
            {
                _maximumSetLatencyIndex = _nextLatencyIndex;
            }

            _nextLatencyIndex++;

            if (_nextLatencyIndex >= LatencyHistory.Length)
            {
                _nextLatencyIndex = 0;
            }

            updateConnectivity();
        }

        public void SetConnected()
        {
            if (_isDisconnected)
            {
                _isDisconnected = false;
                reset();
            }
        }

        public void SetDisconnected()
        {
            _isDisconnected = true;
            updateConnectivity();
        }

        private void updateConnectivity()
        {
            if (_isDisconnected)
            {
                Connectivity = ConnectivityState.None;
                return;
            }

            int setValues = _maximumSetLatencyIndex + 1;

            // With no samples yet, the state is reported as OK.
            if (setValues == 0)
            {
                Connectivity = ConnectivityState.OK;
                return;
            }

            int total = 0;

            for (int i = 0; i < setValues; i++)
            {
                total += LatencyHistory[i];
            }

            // Truncated mean: samples 60, 80 and 100 give 240 / 3 = 80, which maps to Good.
            total = (int) (((float) total) / ((float) setValues));

            Connectivity = ConnectivityHelper.ConnectivityFromLatency(total, _isDisconnected);
        }
    }
}
