/*
 * Registers one drawing routine under the key "BBT_Y_TS_D_N". Its action builds a 3D solid from
 * the numbers in d: target sizes, the angle P and width W, and the trajectory angle a, with both
 * angles in degrees. It turns these into four rectangular profiles, lofts them in two pairs into
 * solids and joins the two solids into one. The result is oriented by 北偏角, moved to (x, y, z),
 * tagged with every entry of s and d, and coloured from s["color"]. A key missing from either
 * dictionary makes its indexer throw.
 */
using MainFormWithIterface;
using Calveren.Plugin;
using System;
using System.Collections.Generic;

namespace DrawMethod_BBT_Y_TS_D_N
{
    public class DrawMethod_BBT_Y_TS_D_N : IDrawMethod
    {
        /// <summary>
        /// Returns the keys this routine answers to, together with the drawing action that receives
        /// the string map s and the numeric map d.
        /// </summary>
        public (string[] MethodKeys, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Draw_Action) DrawMethod()
        {
            return (new string[] { "BBT_Y_TS_D_N" },

            (s, d, tempIds) =>
            {
                #region 初值
                //BBT_Y_TS_D_N下砸毁模板1，常规毁伤，笛卡尔坐标系，不考虑级数
                //目标参数
                double TSL1 = d["TSL1"];
                double TSL2 = d["TSL2"];
                double TSL3 = d["TSL3"];
                double TSW1 = d["TSW1"];
                double TSW2 = d["TSW2"];
                double TSW3 = d["TSW3"];
                double TMH = d["TMH"];
                double TSH = d["TSH"];
                //坐标系
                double ZB_EXSIZE = 5;
                //战斗部参数
                double tan_P = System.Math.Tan(d["P"] * Math.PI / 180);
                double w = d["W"];
                //弹道系
                double a = d["a"] * Math.PI / 180;
                //弹道系尺寸
                //下砸系
                double TB_TSW = TSW1 + TSW2;
                // Dividing by sin(a) stretches lengths along the slanted trajectory. At a = 90°
                // they are unchanged, at 30° they double, and at 0° or 180° they become infinite.
                double TB_TSL_bottom = (TSL2 + TSL3) / System.Math.Sin(a);
                double TB_TSL_top = (TSL2) / System.Math.Sin(a);
                // Levels are measured from ZB_EXSIZE and turned into z later as -(ZB_EXSIZE -
                // level). For example, TMH=1, TB_TSW=3, w=1, a=90° and P=45° give TB_ZJU = 5-1-2 =
                // 2, so z = -3.
                double TB_ZJU = ZB_EXSIZE - TMH - (TB_TSW - w) / System.Math.Sin(a) * tan_P;//弱结构层地坐标
                double TB_ZJU2 = ZB_EXSIZE - TMH - (TB_TSW - w) / System.Math.Sin(a) * tan_P + TSW3 / System.Math.Sin(a) * tan_P;//第三层弱地坐标
                double TB_ZJU3 = ZB_EXSIZE - TMH - (TB_TSW - w) / System.Math.Sin(a) * tan_P + (TB_TSW - TSW1) / System.Math.Sin(a) * tan_P;//第四层弱地坐标
                double TB_TZGD = TMH + TSH;//弱高度
                double TB_TSDC = TSL1 / System.Math.Sin(a);//第二层弱长带层顶长度
                // tan(|a - 90°|) is the sideways shift per unit of width. It is zero at a = 90°,
                // so all layers then start at the same y.
                double TB_TSYCC = TB_TSW * System.Math.Tan(Math.Abs(a - 0.5 * Math.PI));//第二层挑出长度
                double TB_TSDC2 = TSW3 * System.Math.Tan(Math.Abs(a - 0.5 * Math.PI));//第三层弱长带层顶长度
                double TB_TSDC3 = (TB_TSW - TSW1) * System.Math.Tan(Math.Abs(a - 0.5 * Math.PI));//第四层弱长带层顶长度
                //方向系
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double FXJ = d["北偏角"];
                #endregion
                #region 尺寸定义
                // Each profile is a rectangle in a plane of constant x. It spans y from its start
                // to start plus length, and z between its own level and -TB_TZGD. The corners are
                // listed in the same order in every profile.
                Point[] L00 = new Point[4] { new Point(TB_TSW, -TB_TSYCC - TB_TSDC + TB_TSL_bottom, -(ZB_EXSIZE - TB_ZJU)), new Point(TB_TSW, -TB_TSYCC - TB_TSDC, -(ZB_EXSIZE - TB_ZJU)), new Point(TB_TSW, -TB_TSYCC - TB_TSDC, -TB_TZGD), new Point(TB_TSW, -TB_TSYCC - TB_TSDC + TB_TSL_bottom, -TB_TZGD) };//第一层弱
                Point[] L01 = new Point[4] { new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2 + TB_TSL_bottom, -(ZB_EXSIZE - TB_ZJU2)), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2, -(ZB_EXSIZE - TB_ZJU2)), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2, -TB_TZGD), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2 + TB_TSL_bottom, -TB_TZGD) };//第二层弱
                // Same plane and start as L01 but with the shorter TB_TSL_top length, to be lofted
                // with L03.
                Point[] L02 = new Point[4] { new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2 + TB_TSL_top, -(ZB_EXSIZE - TB_ZJU2)), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2, -(ZB_EXSIZE - TB_ZJU2)), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2, -TB_TZGD), new Point(TB_TSW - TSW3, -TB_TSYCC - TB_TSDC + TB_TSDC2 + TB_TSL_top, -TB_TZGD) };//第二层弱
                Point[] L03 = new Point[4] { new Point(TSW1, -TB_TSDC + TB_TSDC3 - TB_TSYCC + TB_TSL_top, -(ZB_EXSIZE - TB_ZJU3)), new Point(TSW1, -TB_TSDC + TB_TSDC3 - TB_TSYCC, -(ZB_EXSIZE - TB_ZJU3)), new Point(TSW1, -TB_TSDC + TB_TSDC3 - TB_TSYCC, -TB_TZGD), new Point(TSW1, -TB_TSDC + TB_TSDC3 - TB_TSYCC + TB_TSL_top, -TB_TZGD) };//第四层弱
                #endregion
                #region 几何体尺寸
                ulong t1 = CCreateObject.CreatePline(ref L00[0], 4, true);
                ulong t2 = CCreateObject.CreatePline(ref L01[0], 4, true);
                ulong t3 = CCreateObject.CreatePline(ref L02[0], 4, true);
                ulong t4 = CCreateObject.CreatePline(ref L03[0], 4, true);
                ulong[] LS01 = new ulong[] { t1, t2 };
                ulong[] LS02 = new ulong[] { t3, t4 };
                // Each loft joins one profile to another in a different x plane, pairing L00 with
                // L01 and L02 with L03.
                ulong T1 = CCreateObject.LoftSolid(ref LS01[0], 2);
                ulong T2 = CCreateObject.LoftSolid(ref LS02[0], 2);
                ulong[] bolList = new ulong[] { T1, T2 };
                ulong TS = CCreateObject.BoolUnion(ref bolList[0], 2);
                // Once the solids exist, the profile polylines are deleted, leaving only TS.
                CCreateObject.ObjectDelete(t1);
                CCreateObject.ObjectDelete(t2);
                CCreateObject.ObjectDelete(t3);
                CCreateObject.ObjectDelete(t4);
                // The orientation by 北偏角 is applied before the move to (x, y, z).
                CCreateObject.ObjectTransform_Z(TS, FXJ);//方位角
                CCreateObject.ObjectMove(TS, new Point(), new Point(x, y, z));
                #endregion
                #region 赋信息
                foreach (var item in s)
                {
                    Tools.AddXData(TS, item.Key, item.Value);
                }
                foreach (var item in d)
                {
                    // Numbers are stored as text through ToString, so their format follows the
                    // current culture.
                    Tools.AddXData(TS, item.Key, item.Value.ToString());
                }
                // WebColorConverter accepts names such as "Red" or hex such as "#FF0000". An
                // unparsable string throws before any colour is set.
                var color = (System.Drawing.Color)(new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]));
                Tools.SetObjectColor(TS, color.R, color.G, color.B);
                #endregion

            });
        }
    }
}
