/*
 * Builds one solid from three rectangular sections placed at increasing depths, sized and tilted
 * by lengths and degree angles from the numeric dictionary. The sections are drawn as closed
 * polylines and consecutive pairs are lofted into two solids, which are unioned. The polylines are
 * then deleted, and the result is rotated, moved into place, tagged with every input pair and
 * coloured.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;

namespace DrawMethod_ZT_DB_0
{
    public class DrawMethod_ZT_DB_0 : IDrawMethod
    {
        /// <summary>
        /// Returns the registered name with the drawing action; every d[...] lookup and s["color"]
        /// throws KeyNotFoundException when the key is absent.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
		{
			return (
				new string[]{ "ZT_DB_0" }, 
				(s, d, tempIds)=> {
					//DBH 上道高
					//DBL 上道长
					//DBW 上道宽
					double DBH1 = d["DBH1"];
					double DBH2 = d["DBH2"];
					double DBH3 = d["DBH3"];
					double DBL1 = d["DBL1"];
					double DBL2 = d["DBL2"];
					double DBL3 = d["DBL3"];
					double DBW1 = d["DBW1"];
					double DBW2 = d["DBW2"];
					double DBW3 = d["DBW3"];
					// Angles arrive in degrees, so 90 becomes π/2.
					double zPi = d["P"] * Math.PI / 180;
					double leftAngle=d["a"]* Math.PI / 180;
					double rightAngle=d["b"]* Math.PI / 180;

					double y0 = 20;//距离、绝对零点
					double lowH = DBL1 + DBL2;//单位长度的下高度

					// The middle section sits halfway along the sloped run: with DBL3 = 10 and a =
					// 90°, FYW3 = 5 and FYW2 = 10.
					double FYW3 = DBL3 * 0.5 * Math.Sin(leftAngle);
					double FYW2 = DBL3 * Math.Sin(leftAngle);
					//计算外理论井巷宽度
					double DBW1end = DBW1 / Math.Sin(leftAngle);
					// Dividing by sin(a) widens sections as a falls: a width of 4 becomes 8 at a =
					// 30° and stays 4 at 90°.
					double DBW2end = DBW2 / Math.Sin(leftAngle);
					double DBW3end = DBW3 / Math.Sin(leftAngle);
					double DBW4end = (DBW2end + DBW3end) * 0.5;
					//计算顶点坐标
					double FYP3y = DBH1 - FYW3 * Math.Tan(rightAngle);
					double FYP3y2 = DBH1 - FYW2 * Math.Tan(rightAngle);
					// Tan(π/2 − a) is cot(a), so at a = 90° the term vanishes and each section's x
					// values shift left by exactly DBW1end.
					double FYP3yp = y0 + DBW1end + lowH * Math.Tan(Math.PI / 2 - leftAngle);
					double FYP3yp3 = y0 + DBW1end + (lowH + FYW3) * Math.Tan(Math.PI / 2 - leftAngle);
					double FYP3yp5 = y0 + DBW1end + (lowH + FYW2) * Math.Tan(Math.PI / 2 - leftAngle);
					// All three sections share one tilt; dividing heights by cos(P) and adding
					// x·tan(P) leaves points unchanged when P = 0.
					double zp4 = zPi;
					double zp5 = zPi;
					double zp6 = zPi;

					double posX = d["x"];
					double posY = d["y"];
					double posZ = d["z"];
					double rotA = d["北偏角"] + leftAngle - Math.PI / 2;

					//小掌
					//下
					Point[] po1 = new Point[] {
						 new Point(0-(FYP3yp-y0),
							-lowH,//z
							(DBH2+DBH1)/Math.Cos(zp4)
							-(FYP3yp-y0)*Math.Tan(zp4)),//y
						 new Point(0-(FYP3yp-y0),
							-lowH,//z
							DBH1/Math.Cos(zp4)
							-(FYP3yp-y0)*Math.Tan(zp4)),//y
						 new Point(DBW2end-(FYP3yp-y0),
							-lowH,//z
							DBH1/Math.Cos(zp4)
							+(DBW2end-(FYP3yp-y0))*Math.Tan(zp4)),//y
						 new Point(DBW2end-(FYP3yp-y0),
							-lowH,//z
							(DBH2+DBH1)/Math.Cos(zp4)
							+(DBW2end-(FYP3yp-y0))*Math.Tan(zp4)),//y
					};
					ulong id1 = CCreateObject.CreatePline(ref po1[0], po1.Length, true);

					//中
					Point[] po2 = new Point[] {
						 new Point(0-(FYP3yp3-y0),
							-(lowH+FYW3),//z
							(FYP3y+DBH2)/Math.Cos(zp5)
							-(FYP3yp3-y0)*Math.Tan(zp5)),//y
						 new Point(0-(FYP3yp3-y0),
							-(lowH+FYW3),//z
							FYP3y/Math.Cos(zp5)
							-(FYP3yp3-y0)*Math.Tan(zp5)),//y
						 new Point(DBW4end-(FYP3yp3-y0),
							-(lowH+FYW3),//z
							FYP3y/Math.Cos(zp5)
							+(DBW4end-(FYP3yp3-y0))*Math.Tan(zp5)),//y
						 new Point(DBW4end-(FYP3yp3-y0),
							-(lowH+FYW3),//z
							(FYP3y+DBH2)/Math.Cos(zp5)
							+(DBW4end-(FYP3yp3-y0))*Math.Tan(zp5)),//y
					};
					ulong id2 = CCreateObject.CreatePline(ref po2[0], po2.Length, true);

					//上
					Point[] po3 = new Point[] {
						 new Point(0-(FYP3yp5-y0),
							-(lowH+FYW2),//z
							(FYP3y2+DBH2)/Math.Cos(zp6)
								-(FYP3yp5-y0)*Math.Tan(zp6)),//y
						 new Point(0-(FYP3yp5-y0),
							-(lowH+FYW2),//z
							(FYP3y2+DBH2-DBH3)/Math.Cos(zp6)
								-(FYP3yp5-y0)*Math.Tan(zp6)),//y
						 new Point(DBW3end-(FYP3yp5-y0),
							-(lowH+FYW2),//z
							(FYP3y2+DBH2-DBH3)/Math.Cos(zp6)
								+(DBW3end-(FYP3yp5-y0))*Math.Tan(zp6)),//y
						 new Point(DBW3end-(FYP3yp5-y0),
							-(lowH+FYW2),//z
							(FYP3y2+DBH2)/Math.Cos(zp6)
								+(DBW3end-(FYP3yp5-y0))*Math.Tan(zp6)),//y
					};
					ulong id3 = CCreateObject.CreatePline(ref po3[0], po3.Length, true);

					//创建面域
					ulong[] ids1 = new ulong[] { id1, id2 };
					ulong[] ids2 = new ulong[] { id2, id3 };
					// Lofting lower-to-middle and middle-to-upper separately lets the profile bend
					// at the middle section.
					ulong loftSolidId1 = CCreateObject.LoftSolid(ref ids1[0], ids1.Length);
					ulong loftSolidId2 = CCreateObject.LoftSolid(ref ids2[0], ids2.Length);
					ulong[] ids = new ulong[] { loftSolidId1, loftSolidId2 };
					ulong optId = CCreateObject.BoolUnion(ref ids[0], ids.Length);
					// The profile polylines are removed once the lofts have used them.
					CCreateObject.ObjectDelete(id1);
					CCreateObject.ObjectDelete(id2);
					CCreateObject.ObjectDelete(id3);
					// Rotation happens while the solid is still at its local coordinates, before
					// the move to (x, y, z).
					CCreateObject.ObjectTransform_Z(optId, rotA);
					CCreateObject.ObjectMove(optId, new Point(0, 0, 0), new Point(posX, posY, posZ));

					//添加XDATA
					foreach (var k in s)
					{
						Mrx.Plugin.Tools.AddXData(optId, k.Key, k.Value);
					}
					// Numeric values are stored as text, so angles are attached in degrees as
					// given.
					foreach (var k in d)
					{
						Mrx.Plugin.Tools.AddXData(optId, k.Key, k.Value.ToString());
					}

					// The colour string may be any form WebColorConverter accepts, such as a named
					// colour or #RRGGBB; only its RGB parts are applied.
					var color = (System.Drawing.Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
					Mrx.Plugin.Tools.SetObjectColor(optId, color.R, color.G, color.B);
				}
				);

		}
	}
}
