/*
 * Glidex hook for URI image sources: it loads the absolute URI with the shared authorization and
 * version headers and asks Glide to decode as RGB 565. Other source kinds leave the builder
 * untouched. Both branches return false.
 */
using Android.Content;
using Android.Glide;
using Android.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Load.Model;
using Bumptech.Glide.Load.Resource.Bitmap;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Java.Lang;
using System.Threading;
using ZendaLio.Portable;
using ZendaLio.Portable.Cache;
using ZendaLio.Portable.Extensions;
using ZendaLio.Portable.Services;
using ZendaLio.Portable.Services.Storage;
using Xamarin.Forms;

namespace Platform.Library.Droid.Glidex
{

			public sealed class GlidexHandler 
		: IGlideHandler
	{
        public bool Build(ImageView imageView, ImageSource source, RequestBuilder builder, CancellationToken token)
        {
            if (source is UriImageSource) {
                builder.LoadWithHeaders((source as UriImageSource)?.Uri?.AbsoluteUri).Format(DecodeFormat.PreferRgb565);
                return false;
            }
            return false;
        }
       
	}


}
