<tr id="ctl04_TodouhukenRow"><td><strong>Л{НиМІ</strong><ul></ul></td></tr>
