<tr id="ctl04_TodouhukenRow"><td><strong>ТЈНиМІ</strong><ul></ul></td></tr>
