/*
 * Runs the ZT_DB_0 action once with fixed sizes, angles, offsets and a colour string. It then
 * checks the name the method reports and the single object left in the static
 * CCreateObject.Drawing: its first vertex after the turn and move, two XDATA entries and its RGB
 * bytes.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsOneTurnedMovedColouredSolid()
    {
        IDrawMethod method = new DrawMethod_ZT_DB_0.DrawMethod_ZT_DB_0();
        var (names, action) = method.DrawMethod();
        var d = new Dictionary<string, double>
        {
            ["DBH1"] = 3, ["DBH2"] = 0.5, ["DBH3"] = 0.3, ["DBL1"] = 2, ["DBL2"] = 1, ["DBL3"] = 4,
            ["DBW1"] = 4, ["DBW2"] = 3, ["DBW3"] = 2.5, ["P"] = 0, ["a"] = 90, ["b"] = 0,
            ["x"] = 100, ["y"] = 200, ["z"] = -50, ["北偏角"] = Math.PI / 2,
        };
        action(new Dictionary<string, string> { ["color"] = "#FF8000" }, d, new List<ulong>());

        Assert.Equal(new[] { "ZT_DB_0" }, names);
        // Drawing is static, so an object left there by other code in the same process would break
        // this single-object check.
        var solid = Assert.Single(CCreateObject.Drawing).Value;
        // first corner (-DBW1, -(DBL1+DBL2), DBH1+DBH2) = (-4, -3, 3.5), turned 90° about Z to (3, -4, 3.5), then moved
        var corner = solid.Vertices[0];
        Assert.Equal(103, corner.X, 9);
        Assert.Equal(196, corner.Y, 9);
        Assert.Equal(-46.5, corner.Z, 9);
        Assert.Equal("#FF8000", solid.XData["color"]);
        Assert.Equal("4", solid.XData["DBW1"]);
        // The hex pairs of "#FF8000" are FF, 80 and 00, which give 255, 128 and 0.
        Assert.Equal(new byte[] { 255, 128, 0 }, new[] { solid.R, solid.G, solid.B });
    }
}
