/*
 * Resolves drawables by name instead of by id. The extension is stripped from the name, and
 * reflection over the generated Resource.Drawable class finds the static int field with exactly
 * that name. GetDrawable turns any failure into null, and an unknown name gives id 0. PxFromDp
 * converts density-independent pixels to pixels, with an extra factor for large screens.
 */
using System;
using System.Linq;
using System.Reflection;
using Java.IO;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace EscobaDe15.Droid
{
    public static class ImageSourceHelper
    {
        public static Drawable GetDrawable(this Resources res, string name)
        {
            try { return res.GetDrawable(IdFromTitle(name)); }
            catch (Exception) { return null; }
        }

        static Bitmap GetBitmap(this Resources res, string name)
        {
            return BitmapFactory.DecodeResource(res, IdFromTitle(name));
        }

        /// <summary>
        /// Draws the source bitmap clipped to a rounded rectangle with a 10 px corner radius, then
        /// strokes a 25 px border in the given color on the same shape. The output is ARGB_8888, so
        /// the corners outside the shape stay transparent.
        /// </summary>
        static Bitmap GetRoundedBitmap(this Resources res, string name, Android.Graphics.Color color)
        {
            Bitmap bitmap = res.GetBitmap(name);

            Bitmap output = Bitmap.CreateBitmap(bitmap.Width,
                bitmap.Height, Bitmap.Config.Argb8888);
            Canvas canvas = new Canvas(output);
            Paint paint = new Paint();
            Rect rect = new Rect(0, 0, bitmap.Width, bitmap.Height);
            RectF rectF = new RectF(rect);

            paint.AntiAlias = true;
            paint.Color = Android.Graphics.Color.White;
            paint.SetStyle(Paint.Style.Fill);

            canvas.DrawARGB(0, 0, 0, 0);
            canvas.DrawRoundRect(rectF, 10, 10, paint);

            // SrcIn keeps bitmap pixels only where the white rounded rectangle was drawn, which is
            // why that rectangle has to be drawn before this.
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcIn));
            canvas.DrawBitmap(bitmap, rect, rect, paint);

            paint.Color = color;
            paint.SetStyle(Paint.Style.Stroke);
            // The stroke is centred on the edge, so about 12.5 px of it falls outside the bitmap
            // and is clipped.
            paint.StrokeWidth = 25;
            canvas.DrawRoundRect(rectF, 10, 10, paint);

            return output;
        }

        static int IdFromTitle(string title)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(title);
            return GetId(typeof(Resource.Drawable), name);
        }

        /// <summary>
        /// The name match is case-sensitive. GetValue ignores its object argument for a static
        /// field. A missing field or a failed cast returns 0.
        /// </summary>
        static int GetId(Type type, string propertyName)
        {
            try
            {
                FieldInfo[] fieldInfos = type.GetFields();

                FieldInfo field = fieldInfos.FirstOrDefault(p => p.Name == propertyName);
                if (field != null)
                    return (int)field.GetValue(type);
            }
            catch (Exception)
            {
                return 0;
            }
                
            return 0;
        }

        public static int PxFromDp(this Context ctx, int dp)
        {
            int px = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dp, ctx.Resources.DisplayMetrics);
            // On screens whose layout size is large, the result is doubled: for example, 10 dp at
            // density 1.5 is 15 px, which becomes 30 px.
            if ((ctx.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeLarge)
                px = px * 2;
            return px;
        }
    }
}
