/*
 * The opponent's three cards: each is face down unless it is the one marked as selected, which is
 * shown face up and framed. The unselected cards are pulled up by a negative top margin, so the
 * revealed card sits lower than the rest. Like the hand control, it finds three ControlCarta
 * fragments through the fragment manager, but it does not listen to their taps. Cards are assigned
 * with SetCartas(List), and then SetCartaSeleccionada reveals the card whose value matches a given
 * card. Facing, frames and margins change only through SetCartas(bool, bool, bool).
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using JuegosCartas.Clases;
using JuegosCartas.Controles;

namespace EscobaDe15.Droid
{
    class ControlCartasOponente : Fragment, ICartasOponente
    {
        View view;

        ControlCarta Carta1;
        ControlCarta Carta2;
        ControlCarta Carta3;

        /// <summary>
        /// Unlike in the hand control, SetCartas(bool, bool, bool) does not write this field; only
        /// the property setter and SetCartas(List) do.
        /// </summary>
        CartasMano cartaSeleccionada;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.ControlCartasOponente, container, false);

            Carta1 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartaoponente1);
            Carta2 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartaoponente2);
            Carta3 = FragmentManager.FindFragmentById<ControlCarta>(Resource.Id.cartaoponente3);

            return view;
        }
        [CustomProperty]
        public bool OcultarCarta1
        {
            get
            {
                return Carta1.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta1.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public bool OcultarCarta2
        {
            get
            {
                return Carta2.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta2.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public bool OcultarCarta3
        {
            get
            {
                return Carta3.Visibility == ViewStates.Invisible;
            }
            set
            {
                Carta3.Visibility = value ? ViewStates.Invisible : ViewStates.Visible;
            }
        }
        [CustomProperty]
        public CartasMano CartaSeleccionada
        {
            get
            {
                return cartaSeleccionada;
            }
            set
            {
                cartaSeleccionada = value;

                // With Ninguna or any other value no case runs, so the cards keep their current
                // state; ResetCartas turns them all face down.
                switch (cartaSeleccionada)
                {
                    default:
                        break;
                    case CartasMano.Carta1:
                        SetCartas(true, false, false);
                        break;
                    case CartasMano.Carta2:
                        SetCartas(false, true, false);
                        break;
                    case CartasMano.Carta3:
                        SetCartas(false, false, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Each flag both frames and reveals its card; e.g. (false, true, false) shows card 2 face
        /// up and cards 1 and 3 face down. The null checks cover only the flags, since the margin
        /// code below reads Carta1's view without a check.
        /// </summary>
        void SetCartas(bool C1, bool C2, bool C3)
        {
            if (Carta1 != null)
            {
                Carta1.IsSelected = C1;
                Carta1.DadaVuelta = !C1;
            }

            if (Carta2 != null)
            {
                Carta2.IsSelected = C2;
                Carta2.DadaVuelta = !C2;
            }

            if (Carta3 != null)
            {
                Carta3.IsSelected = C3;
                Carta3.DadaVuelta = !C3;
            }

            var p = Carta1.View.LayoutParameters;
            // Both layouts copy card 1's size. The first pulls a card up by 75 dp converted to
            // pixels, and the second leaves the card in place.
            var nuevolayout = new LinearLayout.LayoutParams(p.Width, p.Height);
            nuevolayout.RightMargin = 2;
            nuevolayout.TopMargin = ImageSourceHelper.PxFromDp(view.Context, -75);
            nuevolayout.LeftMargin = 2;
            var nuevolayout2 = new LinearLayout.LayoutParams(p.Width, p.Height);
            nuevolayout2.RightMargin = 2;
            nuevolayout2.TopMargin = 0;
            nuevolayout2.LeftMargin = 2;

            // The same LayoutParams instance goes to all three views; after that, only the
            // revealed card is switched to the unshifted one.
            Carta1.View.LayoutParameters = nuevolayout;
            Carta2.View.LayoutParameters = nuevolayout;
            Carta3.View.LayoutParameters = nuevolayout;

            // Only the first true flag gets the unshifted layout, even if more than one flag is
            // true.
            if (C1)
            {
                Carta1.View.LayoutParameters = nuevolayout2;
            }
            else if (C2)
            {
                Carta2.View.LayoutParameters = nuevolayout2;
            }
            else if (C3)
            {
                Carta3.View.LayoutParameters = nuevolayout2;
            }
        }

        public Cartas CartaVisible1
        {
            get
            {
                return Carta1.CartaVisible;
            }
            set
            {
                Carta1.CartaVisible = value;
            }
        }
        [CustomProperty]
        public Cartas CartaVisible2
        {
            get
            {
                return Carta2.CartaVisible;
            }
            set
            {
                Carta2.CartaVisible = value;
            }
        }
        [CustomProperty]
        public Cartas CartaVisible3
        {
            get
            {
                return Carta3.CartaVisible;
            }
            set
            {
                Carta3.CartaVisible = value;
            }
        }

        /// <summary>
        /// Turns all three cards face down and unframed, without changing cartaSeleccionada.
        /// </summary>
        public void ResetCartas()
        {
            SetCartas(false, false, false);
        }

        /// <summary>
        /// Clears the selection and turns every card face down before assigning values, so new
        /// cards start hidden. Missing or null entries hide their slot, and entries past the third
        /// are ignored.
        /// </summary>
        public void SetCartas(List<Carta> list)
        {
            cartaSeleccionada = CartasMano.Ninguna;
            SetCartas(false, false, false);

            if (list != null)
            {
                if (list.Count > 0 && list[0] != null)
                {
                    // Stores the value behind the card back; the face appears only once this card
                    // is selected.
                    Carta1.CartaVisible = list[0].ToEnumCartas();
                    Carta1.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta1.Visibility = ViewStates.Invisible;
                }

                if (list.Count > 1 && list[1] != null)
                {
                    Carta2.CartaVisible = list[1].ToEnumCartas();
                    Carta2.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta2.Visibility = ViewStates.Invisible;
                }

                if (list.Count > 2 && list[2] != null)
                {
                    Carta3.CartaVisible = list[2].ToEnumCartas();
                    Carta3.Visibility = ViewStates.Visible;
                }
                else
                {
                    Carta3.Visibility = ViewStates.Invisible;
                }
            }
        }

        /// <summary>
        /// Compares the card's value with the three slots in order and selects the first match;
        /// e.g. a card equal to slot 2's value reveals card 2. A card that matches no slot changes
        /// nothing.
        /// </summary>
        public void SetCartaSeleccionada(Carta carta)
        {
            if (carta.ToEnumCartas() == Carta1.CartaVisible)
                CartaSeleccionada = CartasMano.Carta1;
            else if (carta.ToEnumCartas() == Carta2.CartaVisible)
                CartaSeleccionada = CartasMano.Carta2;
            else if (carta.ToEnumCartas() == Carta3.CartaVisible)
                CartaSeleccionada = CartasMano.Carta3;
        }
    }
}
