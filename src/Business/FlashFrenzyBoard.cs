/*
 * Holds three chart series arrays, two with decimal values and one with long values, each plotted
 * against DateTime and exposed through plain get/set properties with no checks.
 */
using DraririxKernel;
using DraririxKernel.Date;
using DraririxKernel.Repositories.Mock;
using Now.Entities;
using Now.Repositories;
using Now.Repositories.AccessEntities;
using Now.Repositories.DB;
using System;

namespace Now.Business
{
    public class FlashFrenzyBoard
    {
        private HighChart2DSeries<DateTime, decimal>[] raSeries;
        private HighChart2DSeries<DateTime, decimal>[] rhSeries;
        private HighChart2DSeries<DateTime, long>[] uaSeries;

        public HighChart2DSeries<DateTime, decimal>[] RA
        {
            get { return raSeries; }
            set { raSeries = value; }
        }

        public HighChart2DSeries<DateTime, decimal>[] RH
        {
            get { return rhSeries; }
            set { rhSeries = value; }
        }

        /// <summary>
        /// The arrays are returned and stored as references, so callers share them with this
        /// object.
        /// </summary>
        public HighChart2DSeries<DateTime, long>[] UA
        {
            get { return uaSeries; }
            set { uaSeries = value; }
        }
    }
}
