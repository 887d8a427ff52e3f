using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HotelBackend.Tizen.BLL;
using HotelBackend.Tizen.Entity;
using Xunit;

namespace HotelBackend.Tests.Tizen
{
    /// <summary>
    /// FactoryClone.dat as the parser reads it and as TizenFactoryCloneSave writes it.
    /// </summary>
    public class TizenFactoryCloneParserTests : IDisposable
    {
        private readonly string dir = CloneFolder.NewTempFolder();
        private readonly TizenFactoryCloneParser parser = new TizenFactoryCloneParser();

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void HospitalityItems_AreRead_AndAWrongChecksumIsRejected()
        {
            byte[] dat = CloneFolder.FactoryCloneDat("T-KTM2DEUC-1020.5", "EU", "HT690U", "43", 113, -5, 295, 1, 642, 1234);
            File.WriteAllBytes(Path.Combine(dir, "FactoryClone.dat"), dat);

            List<TizenHospitalityMenu> items = parser.UpdateHospitlaityData(dir);
            Assert.Equal(new[] { "113=-5", "295=1", "642=1234" }, items.Select(i => i.SpecialId + "=" + i.SelectedValue).ToArray());

            dat[dat.Length - 1]++;
            File.WriteAllBytes(Path.Combine(dir, "FactoryClone.dat"), dat);
            TizenException error = Assert.Throws<TizenException>(() => parser.UpdateHospitlaityData(dir));
            Assert.Equal(((int)ErrorCodes.ER_FACTORY_CLONE_NOT_VALID).ToString(), error.Message);
        }

        [Fact]
        public void AFolderWithoutFactoryClone_IsRejected()
        {
            TizenException error = Assert.Throws<TizenException>(() => parser.UpdateModelInformation(dir));
            Assert.Equal(((int)ErrorCodes.ER_FACTORY_CLONE_NOT_EXIST).ToString(), error.Message);
        }

        [Theory]
        [InlineData("EU", "HT690U", "EU", "EU", "DVB")]
        [InlineData("PANEURO", "HT690U", "EU", "PANEURO", "DVB")]
        [InlineData("USA", "HT690U", "US", "USA", "ATSC")]
        [InlineData("COLOMBIA", "HT690U", "SA", "COLOMBIA", "ATSC")]
        [InlineData("HKG", "HT690U", "CHI", "HKG", "DVB")]
        [InlineData("S_AFR", "HD690U", "ASIA", "S_AFR", "DVB")]
        [InlineData("S_AFR", "HT690U", "MEA", "S_AFR", "DVB")]
        [InlineData("PHI", "HT690U", "PHI", "PHI_DTV", "DVB")]
        [InlineData("NOWHERE", "HT690U", "KOR", "NOWHERE", "ATSC")]
        public void TheRegionOfTheDat_IsMappedToRegionLocalSetAndStandard(string datRegion, string series, string region, string localSet, string standard)
        {
            File.WriteAllBytes(Path.Combine(dir, "FactoryClone.dat"), CloneFolder.FactoryCloneDat("T-KTM2DEUC-1020.5", datRegion, series, "43"));

            TizenModelInformation model = parser.UpdateModelInformation(dir);

            Assert.Equal(new[] { "T-KTM2DEUC", series, "43", region, localSet, standard },
                new[] { model.ModelSoftWareName, model.ModelSeries, model.ModelPanelSize, model.ModelRegion, model.ModelLocalSet, model.Modelstandard });
        }

        [Fact]
        public void TizenFactoryCloneSave_WritesWhatTheParserReads()
        {
            TizenModelInformation model = new TizenModelInformation
            {
                ModelSoftWareName = "T-KTM2DEUC", ModelRegion = "EU", ModelLocalSet = "PANEURO", ModelSeries = "HT690U", ModelPanelSize = "43"
            };
            Hospitality hospitality = new Hospitality();
            hospitality.ItemList.Add(new TizenHospitalityMenu { SpecialId = 113, SelectedValue = "65601557" });
            hospitality.ItemList.Add(new TizenHospitalityMenu { SpecialId = 118, SelectedValue = "-1" });

            new TizenFactoryCloneSave().SaveTizenFactoryService(hospitality, model, dir);

            Assert.True(File.Exists(Path.Combine(dir, "T-KTM2DEUC", "Clone", "factory-service", "FactoryClone.dat")));
            Assert.Equal(new[] { "113=65601557", "118=-1" }, parser.UpdateHospitlaityData(dir).Select(i => i.SpecialId + "=" + i.SelectedValue).ToArray());
            TizenModelInformation read = parser.UpdateModelInformation(dir);
            Assert.Equal(new[] { "T-KTM2DEUC", "EU", "PANEURO", "HT690U", "43", "HG43ET690UZXEN" },
                new[] { read.ModelSoftWareName, read.ModelRegion, read.ModelLocalSet, read.ModelSeries, read.ModelPanelSize, read.ModelName });
        }
    }
}
