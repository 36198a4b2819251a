/*
 * Static conversions between four-component (c, m, y, k) values and red, green and blue, with
 * every coefficient, limit and offset taken from QueueHelper calls. The byte overload inverts each
 * input against a base value and evaluates a polynomial per channel. It then scales the result by
 * k, clamps it and writes three bytes. The double overload builds each channel as a weighted sum
 * of four-factor products, where each factor is either an inverted component or the raw input
 * value. SearchFile goes the other way, from three doubles to four, with a separate branch for one
 * specific input color.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer {
[EditorBrowsable(EditorBrowsableState.Never)]
public class CmykConversion
{
	public CmykConversion()
	{
	}

	/// <summary>
	/// Reads four bytes from input at inputOffset and looked-up offsets after it, and writes three
	/// bytes at outputOffset and looked-up offsets after it. Both arrays must be long enough for
	/// those positions.
	/// </summary>
	public static void ExtractControl(byte[] input, int inputOffset, byte[] output, int outputOffset)
	{
		// Each component is a base value minus the input byte, so c, m, y and k here hold inverted
		// values, not the raw inputs.
		double c = QueueHelper.SearchFile(1335969) - input[inputOffset];
		double m = QueueHelper.SearchFile(1335973) - input[inputOffset + QueueHelper.SearchFile(1335977)];
		double y = QueueHelper.SearchFile(1335981) - input[inputOffset + QueueHelper.SearchFile(1335985)];
		double k = QueueHelper.SearchFile(1335989) - input[inputOffset + QueueHelper.SearchFile(1335993)];
		// Each channel is a second-order polynomial in c, m and y. Red has no y*m term, while
		// green and blue do.
		double red = QueueHelper.ToggleAssistant(1335997) + QueueHelper.ToggleAssistant(1336005) * c - QueueHelper.ToggleAssistant(1336013) * m - QueueHelper.ToggleAssistant(1336021) * y + QueueHelper.ToggleAssistant(1336029) * c * m + QueueHelper.ToggleAssistant(1336037) * y * c;
		double green = QueueHelper.ToggleAssistant(1336045) - QueueHelper.ToggleAssistant(1336053) * c + QueueHelper.ToggleAssistant(1336061) * m - QueueHelper.ToggleAssistant(1336069) * y + QueueHelper.ToggleAssistant(1336077) * c * m + QueueHelper.ToggleAssistant(1336085) * y * c + QueueHelper.ToggleAssistant(1336093) * y * m;
		double blue = QueueHelper.ToggleAssistant(1336101) - QueueHelper.ToggleAssistant(1336109) * c - QueueHelper.ToggleAssistant(1336117) * m + QueueHelper.ToggleAssistant(1336125) * y + QueueHelper.ToggleAssistant(1336133) * c * m + QueueHelper.ToggleAssistant(1336141) * y * c + QueueHelper.ToggleAssistant(1336149) * y * m;
		// k enters only at this step, as a multiplier on the polynomial before the scale and
		// offset are applied.
		red = red * k / QueueHelper.ToggleAssistant(1336157) + QueueHelper.ToggleAssistant(1336165);
		// Clamp each channel to an upper and a lower limit before the cast to byte, which drops
		// any fractional part.
		if (red > QueueHelper.ToggleAssistant(1336173)) red = QueueHelper.ToggleAssistant(1336181);
		if (red < QueueHelper.ToggleAssistant(1336189)) red = QueueHelper.ToggleAssistant(1336197);
		green = green * k / QueueHelper.ToggleAssistant(1336205) + QueueHelper.ToggleAssistant(1336213);
		if (green > QueueHelper.ToggleAssistant(1336221)) green = QueueHelper.ToggleAssistant(1336229);
		if (green < QueueHelper.ToggleAssistant(1336237)) green = QueueHelper.ToggleAssistant(1336245);
		blue = blue * k / QueueHelper.ToggleAssistant(1336253) + QueueHelper.ToggleAssistant(1336261);
		if (blue > QueueHelper.ToggleAssistant(1336269)) blue = QueueHelper.ToggleAssistant(1336277);
		if (blue < QueueHelper.ToggleAssistant(1336285)) blue = QueueHelper.ToggleAssistant(1336293);
		output[outputOffset] = (byte)red;
		output[outputOffset + QueueHelper.SearchFile(1336301)] = (byte)green;
		output[outputOffset + QueueHelper.SearchFile(1336305)] = (byte)blue;
	}

	/// <summary>
	/// Reads four doubles from input and accumulates red, green and blue into the ref parameters.
	/// Their incoming values are discarded because the first step assigns them.
	/// </summary>
	public static void ExtractControl(double[] input, int inputOffset, ref double red, ref double green, ref double blue)
	{
		double c = QueueHelper.ToggleAssistant(1336309) - input[inputOffset];
		double m = QueueHelper.ToggleAssistant(1336317) - input[inputOffset + QueueHelper.SearchFile(1336325)];
		double y = QueueHelper.ToggleAssistant(1336329) - input[inputOffset + QueueHelper.SearchFile(1336337)];
		double k = QueueHelper.ToggleAssistant(1336341) - input[inputOffset + QueueHelper.SearchFile(1336349)];
		// Every term is a product of four factors, one per component. Each factor is either the
		// inverted value (c, m, y or k) or the raw input, and each later block swaps a different
		// set of inverted factors for raw ones.
		double term = c * m * y * k;

		// The all-inverted product seeds every channel with weight one.
		blue = green = red = term;

		// A block adds its product only to the channels it names. A channel left out of a block
		// gets nothing from that product.
		term = c * m * y * input[inputOffset + QueueHelper.SearchFile(1336353)];
		red += QueueHelper.ToggleAssistant(1336357) * term;
		green += QueueHelper.ToggleAssistant(1336365) * term;
		blue += QueueHelper.ToggleAssistant(1336373) * term;

		term = c * m * input[inputOffset + QueueHelper.SearchFile(1336381)] * k;
		red = red + term;
		green += QueueHelper.ToggleAssistant(1336385) * term;

		term = c * m * input[inputOffset + QueueHelper.SearchFile(1336393)] * input[inputOffset + QueueHelper.SearchFile(1336397)];
		red += QueueHelper.ToggleAssistant(1336401) * term;
		green += QueueHelper.ToggleAssistant(1336409) * term;

		term = c * input[inputOffset + QueueHelper.SearchFile(1336417)] * y * k;
		red += QueueHelper.ToggleAssistant(1336421) * term;
		blue += QueueHelper.ToggleAssistant(1336429) * term;

		term = c * input[inputOffset + QueueHelper.SearchFile(1336437)] * y * input[inputOffset + QueueHelper.SearchFile(1336441)];
		red += QueueHelper.ToggleAssistant(1336445) * term;

		term = c * input[inputOffset + QueueHelper.SearchFile(1336453)] * input[inputOffset + QueueHelper.SearchFile(1336457)] * k;
		red += QueueHelper.ToggleAssistant(1336461) * term;
		green += QueueHelper.ToggleAssistant(1336469) * term;
		blue += QueueHelper.ToggleAssistant(1336477) * term;

		term = c * input[inputOffset + QueueHelper.SearchFile(1336485)] * input[inputOffset + QueueHelper.SearchFile(1336489)] * input[inputOffset + QueueHelper.SearchFile(1336493)];
		red += QueueHelper.ToggleAssistant(1336497) * term;

		// From here on, the first factor is the raw first input instead of c.
		term = input[inputOffset] * m * y * k;
		green += QueueHelper.ToggleAssistant(1336505) * term;
		blue += QueueHelper.ToggleAssistant(1336513) * term;

		term = input[inputOffset] * m * y * input[inputOffset + QueueHelper.SearchFile(1336521)];
		green += QueueHelper.ToggleAssistant(1336525) * term;
		blue += QueueHelper.ToggleAssistant(1336533) * term;

		term = input[inputOffset] * m * input[inputOffset + QueueHelper.SearchFile(1336541)] * k;
		green += QueueHelper.ToggleAssistant(1336545) * term;
		blue += QueueHelper.ToggleAssistant(1336553) * term;

		term = input[inputOffset] * m * input[inputOffset + QueueHelper.SearchFile(1336561)] * input[inputOffset + QueueHelper.SearchFile(1336565)];
		green += QueueHelper.ToggleAssistant(1336569) * term;

		term = input[inputOffset] * input[inputOffset + QueueHelper.SearchFile(1336577)] * y * k;
		red += QueueHelper.ToggleAssistant(1336581) * term;
		green += QueueHelper.ToggleAssistant(1336589) * term;
		blue += QueueHelper.ToggleAssistant(1336597) * term;

		term = input[inputOffset] * input[inputOffset + QueueHelper.SearchFile(1336605)] * y * input[inputOffset + QueueHelper.SearchFile(1336609)];
		blue += QueueHelper.ToggleAssistant(1336613) * term;

		term = input[inputOffset] * input[inputOffset + QueueHelper.SearchFile(1336621)] * input[inputOffset + QueueHelper.SearchFile(1336625)] * k;
		red += QueueHelper.ToggleAssistant(1336629) * term;
		green += QueueHelper.ToggleAssistant(1336637) * term;
		blue += QueueHelper.ToggleAssistant(1336645) * term;
	}

	/// <summary>
	/// Converts three doubles into four. Every out parameter is assigned on both paths.
	/// </summary>
	internal static void SearchFile(double red, double green, double blue, out double cyan, out double magenta, out double yellow, out double black)
	{
		bool isBlack;
		// isBlack is true only when red, green and blue each equal a specific looked-up value. For
		// any other input it takes a looked-up flag.
		if (red == QueueHelper.ToggleAssistant(1336653) && green == QueueHelper.ToggleAssistant(1336661))
		{
			isBlack = blue == QueueHelper.ToggleAssistant(1336669);
		}
		else
		{
			isBlack = QueueHelper.SearchFile(1336677) != 0;
		}

		// This branch sets all four outputs to fixed looked-up values and returns before the
		// formulas below.
		if (isBlack)
		{
			yellow = QueueHelper.ToggleAssistant(1336681);
			magenta = yellow;
			cyan = yellow;
			black = QueueHelper.ToggleAssistant(1336689);
			return;
		}

		// black is a base minus the largest channel. Each of cyan, magenta and yellow is a base
		// minus its channel minus black, divided by a base minus black. If a divisor is zero,
		// double division gives infinity or NaN instead of throwing.
		black = QueueHelper.ToggleAssistant(1336697) - Math.Max(red, Math.Max(green, blue));
		cyan = (QueueHelper.ToggleAssistant(1336705) - red - black) / (QueueHelper.ToggleAssistant(1336713) - black);
		magenta = (QueueHelper.ToggleAssistant(1336721) - green - black) / (QueueHelper.ToggleAssistant(1336729) - black);
		yellow = (QueueHelper.ToggleAssistant(1336737) - blue - black) / (QueueHelper.ToggleAssistant(1336745) - black);
	}
}
}
