/*
 * Builds a TextStyleInfo from the current row of an IDataReader by reading one column per
 * property. Each column name comes from StringTable.Instance.Get with a numeric key. Every read
 * follows the same pattern: a DBNull value becomes a default (string.Empty, false or 0), and
 * anything else is cast straight to the property's type. The reader must already be positioned on
 * a row, because the method neither advances nor closes it. Properties are filled top to bottom,
 * so where two reads target the same property, the later read sets the returned value.
 */
using System;
using System.Data;
namespace Oblelor.Common
{
    public partial class SetDataReader
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining this method into its callers, so it always runs
        /// as its own frame and shows up by name in stack traces and profiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TextStyleInfo SetTextStyleInfo(IDataReader dr)
        {
            TextStyleInfo textStyleInfo;

            // The font-name column also decides how the object is created. On DBNull, FontName
            // keeps whatever the parameterless constructor gives it. Every later property gets an
            // explicit default on DBNull instead.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63480)] == DBNull.Value)
            {
                textStyleInfo = new TextStyleInfo();
            }
            else
            {
                textStyleInfo = new TextStyleInfo
                {
                    FontName = (String)dr[Oblelor.Common.StringTable.Instance.Get(63480)]
                };


            }
            // A DBNull string column becomes string.Empty rather than null. So every string
            // property set after construction holds a non-null string when the reader returns
            // DBNull for missing values.
            if (dr[Oblelor.Common.StringTable.Instance.Get(64700)] == DBNull.Value)
            {
                textStyleInfo.FontType = string.Empty;
            }
            else
            {
                textStyleInfo.FontType = (String)dr[Oblelor.Common.StringTable.Instance.Get(64700)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(63776)] == DBNull.Value)
            {
                textStyleInfo.FontColor = string.Empty;
            }
            else
            {
                textStyleInfo.FontColor = (String)dr[Oblelor.Common.StringTable.Instance.Get(63776)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62180)] == DBNull.Value)
            {
                textStyleInfo.BgColor = string.Empty;
            }
            else
            {
                textStyleInfo.BgColor = (String)dr[Oblelor.Common.StringTable.Instance.Get(62180)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62824)] == DBNull.Value)
            {
                textStyleInfo.Indent = string.Empty;
            }
            else
            {
                textStyleInfo.Indent = (String)dr[Oblelor.Common.StringTable.Instance.Get(62824)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62732)] == DBNull.Value)
            {
                textStyleInfo.Align = string.Empty;
            }
            else
            {
                textStyleInfo.Align = (String)dr[Oblelor.Common.StringTable.Instance.Get(62732)];

            }
            // The cast to Boolean is an unboxing cast, so the reader must return a boxed bool. An
            // integer column holding 0 or 1 would throw InvalidCastException instead of converting
            // to false or true.
            if (dr[Oblelor.Common.StringTable.Instance.Get(61652)] == DBNull.Value)
            {
                textStyleInfo.FontBold = false;
            }
            else
            {
                textStyleInfo.FontBold = (Boolean)dr[Oblelor.Common.StringTable.Instance.Get(61652)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(63060)] == DBNull.Value)
            {
                textStyleInfo.OtherEssential = string.Empty;
            }
            else
            {
                textStyleInfo.OtherEssential = (String)dr[Oblelor.Common.StringTable.Instance.Get(63060)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(61560)] == DBNull.Value)
            {
                textStyleInfo.FontCase = string.Empty;
            }
            else
            {
                textStyleInfo.FontCase = (String)dr[Oblelor.Common.StringTable.Instance.Get(61560)];

            }
            // The cast to int is also an unboxing cast and needs a boxed Int32 exactly. A boxed
            // Int16 of 3 or an Int64 of 3 throws InvalidCastException rather than widening or
            // narrowing to 3.
            if (dr[Oblelor.Common.StringTable.Instance.Get(61752)] == DBNull.Value)
            {
                // A null SpanCount and a stored 0 both come back as 0. Callers cannot tell a
                // missing count from an explicit zero.
                textStyleInfo.SpanCount = 0;
            }
            else
            {
                textStyleInfo.SpanCount = (int)dr[Oblelor.Common.StringTable.Instance.Get(61752)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(61468)] == DBNull.Value)
            {
                textStyleInfo.FontSize = string.Empty;
            }
            else
            {
                textStyleInfo.FontSize = (String)dr[Oblelor.Common.StringTable.Instance.Get(61468)];

            }
            // SortNum follows the same rule, so null and 0 both give 0. Rows ordered by this value
            // put nulls and zeros together.
            if (dr[Oblelor.Common.StringTable.Instance.Get(62640)] == DBNull.Value)
            {
                textStyleInfo.SortNum = 0;
            }
            else
            {
                textStyleInfo.SortNum = (int)dr[Oblelor.Common.StringTable.Instance.Get(62640)];

            }
            // IsDelete and IsInstall default to false on DBNull. A null flag is therefore read the
            // same as an explicit false.
            if (dr[Oblelor.Common.StringTable.Instance.Get(62984)] == DBNull.Value)
            {
                textStyleInfo.IsDelete = false;
            }
            else
            {
                textStyleInfo.IsDelete = (bool)dr[Oblelor.Common.StringTable.Instance.Get(62984)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62256)] == DBNull.Value)
            {
                textStyleInfo.IsInstall = false;
            }
            else
            {
                textStyleInfo.IsInstall = (bool)dr[Oblelor.Common.StringTable.Instance.Get(62256)];

            }

            if (dr[Oblelor.Common.StringTable.Instance.Get(62004)] == DBNull.Value)
            {
                textStyleInfo.Operator = string.Empty;
            }
            else
            {
                textStyleInfo.Operator = (String)dr[Oblelor.Common.StringTable.Instance.Get(62004)];

            }
            // The VisibilityType and VisibilityFiled strings are copied as they are stored.
            // Nothing here checks or normalises their contents.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63196)] == DBNull.Value)
            {
                textStyleInfo.VisibilityType =string.Empty;
            }
            else
            {
                textStyleInfo.VisibilityType = (String)dr[Oblelor.Common.StringTable.Instance.Get(63196)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62432)] == DBNull.Value)
            {
                textStyleInfo.VisibilityFiled = string.Empty;
            }
            else
            {
                textStyleInfo.VisibilityFiled = (String)dr[Oblelor.Common.StringTable.Instance.Get(62432)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(63784)] == DBNull.Value)
            {
                textStyleInfo.SpanType = string.Empty;
            }
            else
            {
                textStyleInfo.SpanType = (String)dr[Oblelor.Common.StringTable.Instance.Get(63784)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(61836)] == DBNull.Value)
            {
                textStyleInfo.IsUsingPx = false;
            }
            else
            {
                textStyleInfo.IsUsingPx = (Boolean)dr[Oblelor.Common.StringTable.Instance.Get(61836)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62532)] == DBNull.Value)
            {
                textStyleInfo.Line = string.Empty;
            }
            else
            {
                textStyleInfo.Line = (String)dr[Oblelor.Common.StringTable.Instance.Get(62532)];

            }
            // VectorLineID uses 0 for DBNull, just as the other int columns do. A null link and an
            // id of 0 look the same afterwards.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63724)] == DBNull.Value)
            {
                textStyleInfo.VectorLineID = 0;
            }
            else
            {
                textStyleInfo.VectorLineID = (int)dr[Oblelor.Common.StringTable.Instance.Get(63724)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62088)] == DBNull.Value)
            {
                textStyleInfo.IsSpan = false;
            }
            else
            {
                textStyleInfo.IsSpan = (bool)dr[Oblelor.Common.StringTable.Instance.Get(62088)];

            }

            // The span properties (SpanName, SpanHref, SpanColor) are read in this order. Each
            // read is independent, so reordering them changes nothing, except where two reads
            // write the same property.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63388)] == DBNull.Value)
            {
                textStyleInfo.SpanName  = string.Empty;
            }
            else
            {
                textStyleInfo.SpanName  = (String)dr[Oblelor.Common.StringTable.Instance.Get(63388)];

            }
            // This reads the same keyed column already used for OtherEssential above. With a
            // reader that returns the same value on each access, the property ends up unchanged.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63060)] == DBNull.Value)
            {
                textStyleInfo.OtherEssential = string.Empty;
            }
            else
            {
                textStyleInfo.OtherEssential = (String)dr[Oblelor.Common.StringTable.Instance.Get(63060)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(63128)] == DBNull.Value)
            {
                textStyleInfo.SpanHref = string.Empty;
            }
            else
            {
                textStyleInfo.SpanHref = (String)dr[Oblelor.Common.StringTable.Instance.Get(63128)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(62140)] == DBNull.Value)
            {
                textStyleInfo.SpanColor = string.Empty;
            }
            else
            {
                textStyleInfo.SpanColor = (String)dr[Oblelor.Common.StringTable.Instance.Get(62140)];

            }
            // SpanColor was assigned just above from a different key. Both branches here assign it
            // again, so the returned SpanColor always comes from this column.
            if (dr[Oblelor.Common.StringTable.Instance.Get(63248)] == DBNull.Value)
            {
                textStyleInfo.SpanColor = string.Empty;
            }
            else
            {
                textStyleInfo.SpanColor = (String)dr[Oblelor.Common.StringTable.Instance.Get(63248)];

            }
            if (dr[Oblelor.Common.StringTable.Instance.Get(63648)] == DBNull.Value)
            {
                textStyleInfo.Idea = string.Empty;
            }
            else
            {
                textStyleInfo.Idea = (String)dr[Oblelor.Common.StringTable.Instance.Get(63648)];

            }
            // Line is read again with the same key used earlier. Like OtherEssential, it keeps the
            // value of this last read.
            if (dr[Oblelor.Common.StringTable.Instance.Get(62532)] == DBNull.Value)
            {
                textStyleInfo.Line = string.Empty;
            }
            else
            {
                textStyleInfo.Line = (String)dr[Oblelor.Common.StringTable.Instance.Get(62532)];

            }

            // Each call returns a new TextStyleInfo filled only from the current row. Nothing is
            // cached or shared between calls, so the caller owns the object.
            return textStyleInfo;

        }
    }
}
