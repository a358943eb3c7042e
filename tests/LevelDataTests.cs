using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelDataTests
{
    [Fact]
    public void levelsXmlGivesSevenLevelsOfEachTypeAndDoorsWithKeysInTheFirst()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        XMLReader reader = new XMLReader();
        reader.readXml("levels.xml");
        foreach (var levels in reader.levelList)
        {
            Assert.Equal(7, levels.Count);
            Assert.Equal(3, levels[0].doors.Count);
            Assert.Equal(3, levels[0].items.FindAll(i => i.itemType != Item.ItemType.coin).Count);
        }
    }
}
