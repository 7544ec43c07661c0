/*
 * Runs the plug-in once with a fixed set of parameters and checks what it leaves in the shared
 * static object store. The test checks the method key and that a single object remains. It checks
 * that object's vertex extent after a 90° turn and a move to (10, 20, 30), that its extended data
 * matches the parameters, and that its colour matches the hex string. The store is static and
 * never cleared, so the test relies on it being empty before this draw.
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DrawMethod_BBT_Y_TS_D_N.Tests
{
    public class DrawMethodTests
    {
        [Fact]
        public void DrawBuildsOneTurnedMovedTaggedColouredSolid()
        {
            var s = new Dictionary<string, string> { ["color"] = "#336699", ["name"] = "T1" };
            var d = new Dictionary<string, double>
            {
                ["TSL1"] = 1, ["TSL2"] = 2, ["TSL3"] = 1, ["TSW1"] = 1, ["TSW2"] = 1, ["TSW3"] = 0.5, ["TMH"] = 1, ["TSH"] = 1,
                ["P"] = 45, ["W"] = 1, ["a"] = 30, ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 90,
            };
            IDrawMethod plugin = new DrawMethod_BBT_Y_TS_D_N();
            var method = plugin.DrawMethod();
            method.Draw_Action(s, d, new List<ulong>());

            Assert.Equal(new[] { "BBT_Y_TS_D_N" }, method.MethodKeys);
            // Assert.Single also returns the one remaining entry, so every intermediate object
            // must have been removed from the store.
            var solid = Assert.Single(CCreateObject.Objects).Value;
            // sin a = 1/2, tan P = 1: before the turn X spans 1..2, Y spans -2√3-2..-1.5√3+4, Z spans -3..-1;
            // turned by 90° (X, Y) -> (-Y, X), then moved by (10, 20, 30).
            double r3 = Math.Sqrt(3);
            Assert.Equal(6 + 1.5 * r3, solid.Vertices.Min(p => p.X), 9);
            Assert.Equal(12 + 2 * r3, solid.Vertices.Max(p => p.X), 9);
            Assert.Equal(21, solid.Vertices.Min(p => p.Y), 9);
            Assert.Equal(22, solid.Vertices.Max(p => p.Y), 9);
            Assert.Equal(27, solid.Vertices.Min(p => p.Z), 9);
            Assert.Equal(29, solid.Vertices.Max(p => p.Z), 9);
            // The sequences are compared in order, so XData must list the string parameters first,
            // then the numeric ones. Numbers are formatted by double.ToString in the current
            // culture, so TSW3 = 0.5 may appear as "0,5".
            Assert.Equal(s.Concat(d.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()))), solid.XData);
            // "#336699" splits into the red, green and blue bytes 0x33, 0x66 and 0x99.
            Assert.Equal(new byte[] { 0x33, 0x66, 0x99 }, solid.Color);
        }
    }
}
