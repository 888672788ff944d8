/*
 * Describes one LED bar command in managed form and turns it into the native header sent to the
 * scanner. A new setting starts with no channels, the LED off, red at full intensity and reset of
 * the previous state enabled. Callers change the public fields, then BuildLedState packs the
 * channel list into one bit mask, maps the on/off/blink choice to the native mode, turns the reset
 * flag into 0 or 1 and narrows each colour component to a byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Custom.ObdaRix
{
    public class LedBarSetting
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public LedBarSetting()
        {
            /* LED bar initialization */
            LedChannels = new List<LedBarChannel>();
            OnOffLed = OnOffFlash.Off;
            LedBarRGBColorValue = new LedBarRGBColor(255, 0, 0);
            ResetPreviousState = true;
        }

        /// <summary>
        /// Each channel is a separate bit, so several channels can be OR-ed into one mask; for
        /// example Channel_1 | Channel_4 is 1 | 8 = 9.
        /// </summary>
        [Flags]
        public enum LedBarChannel: uint
        {
            Channel_1 = 1,

            Channel_2 = 2,

            Channel_3 = 4,

            Channel_4 = 8
        };

        public class LedBarRGBColor
        {
            public uint RGB_RedComponent;
            public uint RGB_GreenComponent;
            public uint RGB_BlueComponent;

            /// <summary>
            /// A component above 255 is clamped to 255 instead of being rejected, so (300, 10, 0)
            /// becomes (255, 10, 0) and each value fits the byte casts in BuildLedState.
            /// </summary>
            public LedBarRGBColor(uint red, uint green, uint blue)
            {
                if (red <= 255)
                {
                    RGB_RedComponent = red;
                }
                else
                {
                    RGB_RedComponent = 255;
                }

                if (green <= 255)
                {
                    RGB_GreenComponent = green;
                }
                else
                {
                    RGB_GreenComponent = 255;
                }

                if (blue <= 255)
                {
                    RGB_BlueComponent = blue;
                }
                else
                {
                    RGB_BlueComponent = 255;
                }

            }//LedBarRGBColor

        }//LedBarRGBColor



        public enum OnOffFlash : byte
        {
            Off = 0,

            On = 1,

            SlowBlinking = 2,

            FastBlinking = 4
        };

        /// <summary>
        /// Led channel number
        /// </summary>
        public List<LedBarChannel> LedChannels;

        public OnOffFlash OnOffLed;

        public LedBarRGBColor LedBarRGBColorValue;

        /// <summary>
        ///Reset LED on channels from previous state if they were ON or blinking..
        /// </summary>
        public bool ResetPreviousState;

        internal uint CombineChannelMask()
        {
            UInt32 channelMask = 0;
            // An empty list gives a mask of 0, and a channel listed twice changes nothing because
            // OR-ing the same bit again has no effect.
            foreach (LedBarChannel LedBarChannel in LedChannels)
            {
                channelMask |= (uint)LedBarChannel;
            }

            return channelMask;
        }

        internal App.Dithering.ScannerHelpers.ScanJobHeader BuildLedState()
        {
            App.Dithering.ScannerHelpers.ScanJobHeader ledState = default(App.Dithering.ScannerHelpers.ScanJobHeader);

            // Channel mask, for example channels 1 and 3 give 1 | 4 = 5.
            ledState.Channels = CombineChannelMask();
            switch (OnOffLed)
            {
                case OnOffFlash.On:
                    ledState.Mode = App.Dithering.ScannerHelpers.ScanSource.On;
                    break;

                case OnOffFlash.Off:
                    ledState.Mode = App.Dithering.ScannerHelpers.ScanSource.Off;
                    break;

                case OnOffFlash.SlowBlinking:
                    ledState.Mode = App.Dithering.ScannerHelpers.ScanSource.SlowBlinking;
                    break;

                case OnOffFlash.FastBlinking:
                    ledState.Mode = App.Dithering.ScannerHelpers.ScanSource.FastBlinking;
                    break;

                // Reached for any byte value outside the four named members, such as
                // (OnOffFlash)3, because this enum is not a flags type and combined values are not
                // accepted.
                default:
                    throw new BraraRiaException(BraraRiaException.ScannerError.ERR_NULL_OR_INVALID_PARAM,
                        string.Format("Invalid OnOff/Flash value in {0}", OnOffLed));
                
            }

            // true becomes 1 and false becomes 0.
            ledState.ResetPrevious = Convert.ToUInt32(ResetPreviousState);

            // The casts keep the low eight bits; components built by the constructor are already
            // at most 255, so they pass through unchanged.
            ledState.Red = (byte)LedBarRGBColorValue.RGB_RedComponent;
            ledState.Green = (byte)LedBarRGBColorValue.RGB_GreenComponent;
            ledState.Blue = (byte)LedBarRGBColorValue.RGB_BlueComponent;

            return ledState;

        }//BuildLedState

    }//LedBarSetting


}//Custom.ObdaRix
