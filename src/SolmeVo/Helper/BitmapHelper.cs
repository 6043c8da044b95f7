/*
 * Loads an image file as a bitmap scaled down toward a maximum side length and turned upright from
 * its EXIF orientation. It decodes twice: first only the size, then the pixels at a reduced sample
 * size.
 */
using System;
using Android.Graphics;
using Android.Media;


namespace SolmeVo.Helper
{
    public static class BitmapHelper
    {
        public static Bitmap LoadAndResizeBitmap(this string fileName, int maxSize)
        {
            // With InJustDecodeBounds set, DecodeFile fills only OutWidth and OutHeight and loads
            // no pixels.
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };

            BitmapFactory.DecodeFile(fileName, options);


            int intHeight = options.OutHeight;
            int intWidth = options.OutWidth;

            int intInSampleSize = 1;

            // The longer side sets the factor: for 4000x3000 with maxSize 1000 it is
            // floor(4000/1000) = 4. An image smaller than maxSize gives 0, which Android treats as
            // 1.
            if (intHeight >= intWidth)
            {
                intInSampleSize = (int)Math.Floor((double)intHeight / (double)maxSize);
            }
            else
            {
                intInSampleSize = (int)Math.Floor((double)intWidth / (double)maxSize);
            }

            // Android rounds the sample size down to a power of two, so 3 acts as 2 and the result
            // can be close to twice maxSize.
            options.InSampleSize = intInSampleSize;
            options.InJustDecodeBounds = false;

            Bitmap bM = BitmapFactory.DecodeFile(fileName, options);

            ExifInterface exif = new ExifInterface(fileName);

            // If the tag is missing, 1 (no rotation) is used. Only the values 3, 6 and 8 rotate;
            // any other value, mirrored ones included, leaves the image as it is.
            int rotation = exif.GetAttributeInt(ExifInterface.TagOrientation, 1);

            float rotateValue;
            switch (rotation)
            {
                case 3:
                    rotateValue = 180;
                    break;
                case 6:
                    rotateValue = 90;
                    break;
                case 8:
                    rotateValue = 270;
                    break;
                default:
                    rotateValue = 0;
                    break;
            }

            Matrix matrix = new Matrix();

            matrix.PostRotate(rotateValue);

            // This builds a new rotated bitmap from the decoded one, with filtering turned on.
            Bitmap newBitmap = Bitmap.CreateBitmap(bM, 0, 0, bM.Width, bM.Height, matrix, true);

            return newBitmap;
        }
    }
}
