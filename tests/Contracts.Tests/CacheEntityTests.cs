using System;
using System.Collections.Generic;
using Abacus.Cache.Entity;
using DalvoZa.Common;
using Xunit;

namespace Contracts.Tests
{
    public class CacheEntityTests
    {
        [Fact]
        public void PopupCachePackedAndUnpackedKeepsItsFields()
        {
            Guid fieldId = Guid.NewGuid(), deptId = Guid.NewGuid(), equipmentId = Guid.NewGuid(), mediaId = Guid.NewGuid();
            PopupCache cache = new PopupCache
            {
                CurrentVersion = "7",
                BillingFields = new List<Field>
                {
                    new Field
                    {
                        Name = "Project", FieldId = fieldId, PredefinedType = 1, SortyBy = BillingFieldSortType.Name,
                        DisplayOption = DisplayOption.Name_Number,
                        Values = new List<FieldValue>
                        {
                            new FieldValue { IntFieldValueID = 12, Number = "12", Name = "Print", IsLocked = true, DepartmentID = deptId }
                        }
                    }
                },
                Departments = new GenericField
                {
                    Name = "Department", IsEnabled = true, FiledType = FieldType.Department, SelectionType = BillingFieldSelectionType.DropDown,
                    Values = new List<GenericFieldValue> { new GenericFieldValue { ID = deptId, Number = "D1", Name = "Sales", IsDefault = true } }
                },
                Equipments = new List<Equipment> { new Equipment { EquipmentID = equipmentId, DefaultMediaId = mediaId, MappedMediaIDs = new List<Guid> { mediaId } } },
                Devices = new List<Device> { new Device { ID = Guid.NewGuid(), Name = "Queue 1", EquipmentID = equipmentId, DeviceType = DeviceServiceType.PrintQueue } },
                BatchSettings = new BatchSettings { MaxCount = 5, TimeOutinSec = 30 },
                ActivityQuery = new ActivityQuerySetting { Mode = ActivityQueryMode.CleintPolling, IntervalInSec = 60 },
            };

            // Packed and read back the way the popup host loads a downloaded cache (022 DataCacheDownloader).
            byte[] packed = cache.SerializeUsingMsgPack();
            PopupCache back = Abacus.Cache.Entity.MsgPack.DeserializeUsingMsgPack<PopupCache>(packed);

            // MsgPack layout: an array ordered by member id (ids 1..13, so 14 slots, slot 0 nil).
            Assert.Equal(0x9E, packed[0]);
            Assert.Equal(0xC0, packed[1]);
            Assert.Null(back.CurrentVersion);

            Field field = Assert.Single(back.BillingFields);
            Assert.Equal(fieldId, field.FieldId);
            Assert.Equal(DisplayOption.Name_Number, field.DisplayOption);
            FieldValue value = field.GetValue(12);
            Assert.Equal("Print(12)", value.Display_Name_Number);
            Assert.True(value.IsLocked);
            Assert.Equal(deptId, value.DepartmentID);
            Assert.Equal("Sales", back.Departments.GetValue(deptId).Name);
            Assert.Equal(BillingFieldSelectionType.DropDown, back.Departments.SelectionType);
            Assert.Null(back.Clients);
            Assert.Equal(mediaId, Assert.Single(back.Equipments).DefaultMediaId);
            Assert.Equal(new List<Guid> { mediaId }, back.Equipments[0].MappedMediaIDs);
            Assert.Equal(equipmentId, back.Devices[0].EquipmentID);
            Assert.Equal(DeviceServiceType.PrintQueue, back.Devices[0].DeviceType);
            Assert.Equal(30, back.BatchSettings.TimeOutinSec);
            Assert.Equal(ActivityQueryMode.CleintPolling, back.ActivityQuery.Mode);
            Assert.Equal(60, back.ActivityQuery.IntervalInSec);
        }
    }
}
