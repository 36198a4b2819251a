/// <summary>
/// Three steps numbered 1 to 3; the zero default is unnamed.
/// </summary>
internal enum Step
{
	StepOne = 1,
	StepTwo = 2,
	StepThree = 3
}
