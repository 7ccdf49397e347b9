/*
 * Shows a dialog with a text for the card currently selected in FlipView, taken from the shared
 * InitialScreen.ban list. When InitialScreen.language is 0, the button and title labels are in
 * Arabic, and the close button dismisses the dialog.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;

namespace LORVELOR
{
    public class DescriptionDialog : DialogFragment
    {
        private Context context;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded, and the layout is inflated with attachToRoot false
            // because the DialogFragment puts the returned view into its dialog itself.
            base.OnCreateView(inflater, container, savedInstanceState);

            return inflater.Inflate(Resource.Layout.Description_Card_Dialog, container, false);
        }

        public DescriptionDialog(Context context)
        {
            this.context = context;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // This must run before base.OnActivityCreated, which sets the dialog's content view;
            // requesting a window feature after content is added throws.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            base.OnActivityCreated(savedInstanceState);

            if (InitialScreen.language == 0)
            {
                this.View.FindViewById<Button>(Resource.Id.buttonClose).Text = "انتهى";
                this.View.FindViewById<TextView>(Resource.Id.titleCard).Text = "وصف";
            }

            List<Get_Card> ban = InitialScreen.ban;
            if(ban != null)
            {
                int index = FlipView.getindex;
                // The card's CardName is the shown text, and an empty name leaves the layout's
                // default text in place.
                string description = ban[index].CardName;
                if (description != "")
                {
                    this.View.FindViewById<TextView>(Resource.Id.txtDescription).Text = description;
                }
            }

            this.View.FindViewById<Button>(Resource.Id.buttonClose).Click += Btn_CloseDialog;
        }

        private void Btn_CloseDialog(object sender, EventArgs e)
        {
            this.Dismiss();
        }
    }
}
