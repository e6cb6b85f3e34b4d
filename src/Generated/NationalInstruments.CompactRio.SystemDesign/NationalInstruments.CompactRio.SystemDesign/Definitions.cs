namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
}
