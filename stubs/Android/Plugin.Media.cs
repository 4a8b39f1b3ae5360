// Stand-in for Xam.Plugin.Media: camera and gallery as the phone sets them; a picked photo is the phone's picture file.
using System;
using System.IO;
using System.Threading.Tasks;
using Android;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new Media();

        class Media : IMedia
        {
            public bool IsCameraAvailable => Device.HasCamera;

            public bool IsTakePhotoSupported => Device.HasCamera;

            public bool IsPickPhotoSupported => true;

            public Task<bool> Initialize() => Task.FromResult(true);

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options) => Task.FromResult(Device.GalleryPicture == null ? null : new MediaFile(Device.GalleryPicture));
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<bool> Initialize();
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options);
    }

    public enum PhotoSize
    {
        Full,
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; }
    }

    public class MediaFile : IDisposable
    {
        readonly string path;

        public MediaFile(string path)
        {
            this.path = path;
        }

        public Stream GetStream() => File.OpenRead(path);

        // The stand-in holds no stream of its own: each GetStream is the caller's to dispose.
        public void Dispose()
        {
        }
    }
}
