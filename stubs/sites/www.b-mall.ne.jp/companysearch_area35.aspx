<tr id="ctl04_TodouhukenRow"><td><strong>ОRМыМІ</strong><ul></ul></td></tr>
