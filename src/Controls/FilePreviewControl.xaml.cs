using System.Threading.Tasks;
using Cydenia.Interop;
using Cydenia.Services;
using Cydenia.ViewModel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.UI.Xaml.Controls;
using Windows.Foundation;

namespace Cydenia.Controls
{
    /// <summary>
    /// Shows an item's preview: a file's image or shell thumbnail through ThumbnailProvider, which
    /// sizes it to this control, or a clip's text or image.
    /// </summary>
    public sealed partial class FilePreviewControl : UserControl
    {
        private readonly ThumbnailProvider _thumbnailProvider;
        private ResourceItemViewModel _viewModel;

        /// <summary>
        /// The window the preview is shown in.
        /// </summary>
        public nint ParentWindowHandle { get; set; }

        public nint PreviewHandlerContainerHandle => ParentWindowHandle;

        public Rect PreviewerBounds => new Rect(0, 0, ActualWidth, ActualHeight);

        public ResourceItemViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                _ = ShowPreview();
            }
        }

        public FilePreviewControl()
        {
            InitializeComponent();
            _thumbnailProvider = new ThumbnailProvider(PreviewImage);
        }

        private async Task ShowPreview()
        {
            _thumbnailProvider.ClearPreview();
            PreviewText.Text = "";

            if (_viewModel == null)
            {
                return;
            }

            if (_viewModel.IsClipboard)
            {
                if (_viewModel.HasThumbnail)
                {
                    PreviewImage.Source = _viewModel.Icon;
                }
                else
                {
                    _viewModel.Resource.SubResources ??= App.DiServiceProvider.GetService<DataService>().ClipsRepository.GetSubResources(_viewModel.Id);
                    PreviewText.Text = ClipsService.GetClipText(_viewModel.Resource) ?? _viewModel.Name;
                }

                return;
            }

            // A file the shell has no picture for shows its name.
            if (!await _thumbnailProvider.DoPreview(_viewModel.Address))
            {
                PreviewText.Text = _viewModel.Name;
            }
        }
    }
}
