/*
 * Shows a promotion panel with the campaign name, benefit and rule text when a campaign is set,
 * and hides it when none is. It also resizes an inner grid and replays an animation when
 * HeightTransform changes. Each dependency property's change callback writes the new value back
 * through the CLR setter, so values from bindings or XAML still run StartStoryBoard or
 * UpdateHeightGrid. Writing back an equal value raises no second change, so this does not loop.
 */
using System.Windows;
using System.Windows.Controls;
using Galritec.Model;

namespace Galritec.Framework.View
{
    /// <summary>
    /// Interaction logic for UCPromotionSaleBox.xaml
    /// </summary>
    public partial class UCPromotionSaleBox : UserControl
    {
        public UCPromotionSaleBox()
        {
            InitializeComponent();
            this.panelPromotion.Visibility = Visibility.Collapsed;
        }

        void StartStoryBoard()
        {
            // A null campaign, including the default, collapses the panel rather than leaving old
            // text visible.
            if (this.EligibleCustomerCampaign == null)
            {
                this.panelPromotion.Visibility = Visibility.Collapsed;
                return;
            }
            this.panelPromotion.Visibility = Visibility.Visible;
            this.textBlockPromocao.Text = EligibleCustomerCampaign.CampaignName;
            this.textBlockBeneficio.Text = EligibleCustomerCampaign.DiscountDescription;
            this.textBlockRegra.Text = EligibleCustomerCampaign.CommercialDescription;
        }

        #region EligibleCustomerCampaign
        public static readonly DependencyProperty EligibleCustomerCampaignProperty = DependencyProperty.Register(
            "EligibleCustomerCampaign", typeof(GalritecDocumentEligibleCampaign), typeof(UCPromotionSaleBox),
            new PropertyMetadata(default(GalritecDocumentEligibleCampaign),
                OnSaleTypePropertyChanged));

        public GalritecDocumentEligibleCampaign EligibleCustomerCampaign
        {
            get { return (GalritecDocumentEligibleCampaign)GetValue(EligibleCustomerCampaignProperty); }
            set { SetValue(EligibleCustomerCampaignProperty, value);
                StartStoryBoard(); }
        }

        private GalritecDocumentEligibleCampaign _EligibleCustomerCampaign;
        /// <summary>
        /// Runs on every change, from the setter or a binding. When the setter started the change,
        /// StartStoryBoard runs twice with the same value.
        /// </summary>
        public static void OnSaleTypePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as UCPromotionSaleBox)._EligibleCustomerCampaign = (sender as UCPromotionSaleBox).EligibleCustomerCampaign;
            (sender as UCPromotionSaleBox).EligibleCustomerCampaign = (sender as UCPromotionSaleBox)._EligibleCustomerCampaign;
        }
        #endregion

        #region HeightTransform
        /// <summary>
        /// The default 0.0 raises no change, so UpdateHeightGrid waits for the first different
        /// height.
        /// </summary>
        public static readonly DependencyProperty HeightTransformProperty = DependencyProperty.Register(
            "HeightTransform", typeof(double), typeof(UCPromotionSaleBox),
            new PropertyMetadata(0.0,
                OnHeightTransformPropertyChanged));

        public double HeightTransform
        {
            get { return (double)GetValue(HeightTransformProperty); }
            set { SetValue(HeightTransformProperty, value);
                UpdateHeightGrid(value);
            }
        }

        private double _HeightTransform;
        public static void OnHeightTransformPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as UCPromotionSaleBox)._HeightTransform = (sender as UCPromotionSaleBox).HeightTransform;
            (sender as UCPromotionSaleBox).HeightTransform = (sender as UCPromotionSaleBox)._HeightTransform;
        }

        private void UpdateHeightGrid(double value)
        {
            // The grid is 20 below the value and the key frame target is 30 above it. For 200, the
            // grid gets 180 and the frame animates to 230.
            this.GridPanel.Height = value - 20;

            var sb = this.FindResource("PromotionStory") as System.Windows.Media.Animation.Storyboard;
            var anim = sb.Children[0] as System.Windows.Media.Animation.DoubleAnimationUsingKeyFrames;
            // Only the second key frame is retargeted, so with fewer than two frames the
            // storyboard is neither changed nor started.
            if (anim == null || anim.KeyFrames == null || anim.KeyFrames.Count < 2)
            {
                return;
            }

            var key = anim.KeyFrames[1] as System.Windows.Media.Animation.EasingDoubleKeyFrame;
            if (key == null)
            {
                return;
            }

            key.SetValue(System.Windows.Media.Animation.EasingDoubleKeyFrame.ValueProperty, value+30);
            sb.Begin();
        }
        #endregion

    }
}
