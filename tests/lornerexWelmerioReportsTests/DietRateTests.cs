/*
 * Checks DietConst's rate lookups, reached by reflection because the class is internal. One lookup
 * gives the yearly rate valid on a given day; the other gives the domestic rate chosen by trip
 * length from a list of day intervals.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using lornerex.Welmerio.Reports;
using Xunit;

namespace WELMERIO.Tests.lornerexWelmerioReportsTests
{
    // The diet (travel allowance) rates the diet reports read: the rate valid on a day, and the
    // domestic rate by trip length. DietConst is internal, so it is called by reflection.
    public class DietRateTests
    {
        static readonly Type dietConst = typeof(DietsByState).Assembly.GetType("lornerex.Welmerio.Reports.DietConst");

        /// <summary>
        /// Each overload is picked by its exact parameter types, so every test passes the Type
        /// array of the overload it calls; the result is unboxed as double.
        /// </summary>
        static double Call(string name, Type[] types, params object[] args)
            => (double)dietConst.GetMethod(name, BindingFlags.Public | BindingFlags.Static, null, types, null).Invoke(null, args);

        [Fact]
        public void GetDietRate_TakesTheLatestYearNotAfterTheDay_WhateverTheListOrder()
        {
            var state = new DietsByState();
            state.list.Add(new DietByYear("2024", "45"));
            state.list.Add(new DietByYear("2020", "40"));
            Type[] t = { typeof(DateTime), typeof(DietsByState) };

            // The list is out of order. A day between the two years gets the earlier rate 40, the
            // first day of the later year gets 45, and a day before both gets 0.
            Assert.Equal(40, Call("GetDietRate", t, new DateTime(2023, 6, 1), state));
            Assert.Equal(45, Call("GetDietRate", t, new DateTime(2024, 1, 1), state));
            Assert.Equal(0, Call("GetDietRate", t, new DateTime(2019, 12, 31), state));
        }

        [Fact]
        public void GetHomeDietRate_TripEndingOnABoundaryTakesTheLongerInterval()
        {
            var shortTrip = new HomeDietDayInterval { min = TimeSpan.Zero, max = TimeSpan.FromHours(8), value = 100 };
            var longTrip = new HomeDietDayInterval { min = TimeSpan.FromHours(8), max = TimeSpan.FromHours(12), value = 150 };
            var day = new HomeDietDayIntervals { list = new List<HomeDietDayInterval> { shortTrip, longTrip } };
            Type[] t = { typeof(DateTime), typeof(TimeSpan), typeof(HomeDietDayIntervals) };

            // Intervals include min and exclude max. 7.9 hours gives 100; exactly 8 falls in the
            // second interval and gives 150; exactly 12 matches no interval and gives 0.
            Assert.Equal(100, Call("GetHomeDietRate", t, DateTime.Today, TimeSpan.FromHours(7.9), day));
            Assert.Equal(150, Call("GetHomeDietRate", t, DateTime.Today, TimeSpan.FromHours(8), day));
            Assert.Equal(0, Call("GetHomeDietRate", t, DateTime.Today, TimeSpan.FromHours(12), day));
        }
    }
}
